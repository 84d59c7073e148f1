// Stand-in for UnityScript's runtime (Boo.Lang): the generator bases that compiled UnityScript
// coroutines derive from.
using System;
using System.Collections;

namespace Boo.Lang
{
	[AttributeUsage(AttributeTargets.Class)]
	public class EnumeratorItemTypeAttribute : Attribute
	{
		public EnumeratorItemTypeAttribute(Type _itemType) { }
	}

	/// <summary>A coroutine's generator.</summary>
	public abstract class AbstractGenerator { }

	/// <summary>A coroutine's state machine; a compiled body overrides MoveNext.</summary>
	public abstract class AbstractGeneratorEnumerator : IEnumerator
	{
		public object Current { get { return null; } }
		public virtual bool MoveNext() { return false; }
		public virtual void Reset() { }
	}
}

using UnityEngine;
using System.Xml.Serialization;


[AddComponentMenu("Scripts/ObjectDownloader")]
public class AssetBundleHandler : MonoBehaviour
{
	WWW download;
	
	
	void Awake()
	{
	}
	
	private static string m_Assetbundle_Filename;
	
	private static string m_Document_Path;
		
	/// <summary>
	/// Runs once, before the first instance is created or any static member is read.
	/// </summary>
	static AssetBundleHandler()
	{
	}

	void Start () 
	{
	}
	
	void Update () 
	{
	}
}

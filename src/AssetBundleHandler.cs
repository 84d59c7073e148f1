/*
 * Copies one asset bundle into the app's persistent data folder. Start requests it from the folder
 * named by the SNOWBOARDER_SERVER environment variable, or from a folder under the temp path when
 * that is unset. Update polls the request and saves the bytes when it succeeds.
 */
using UnityEngine;
using System.Xml.Serialization;
using System.IO;


[AddComponentMenu("Scripts/ObjectDownloader")]
public class AssetBundleHandler : MonoBehaviour
{
	WWW download;
	
	
	void Awake()
	{
		m_Document_Path = Application.persistentDataPath;
	}
	
	private static string m_Assetbundle_Filename;
	
	private static string m_Document_Path;
		
	static AssetBundleHandler()
	{
		m_Assetbundle_Filename = "shaun_model.bundle";
	}

	void Start () 
	{
		// Shaun's bundle, from the game's server.
		string server = System.Environment.GetEnvironmentVariable( "SNOWBOARDER_SERVER" ) ?? Path.Combine( Path.GetTempPath(), "snowboarder-server" );
		download = new WWW( "file://" + Path.Combine( server, m_Assetbundle_Filename ) );
	}
	
	void Update () 
	{
		if( download == null || !download.isDone )
			return;
		if( download.error == null )
			File.WriteAllBytes( Path.Combine( m_Document_Path, m_Assetbundle_Filename ), download.bytes );
		// Cleared so the file is written only once and polling stops.
		download = null;
	}
}

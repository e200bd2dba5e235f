/*
 * Logs any string passed to its public method as a Unity console error.
 */
using UnityEngine;

public class DebugCallback : MonoBehaviour 
{  	
	public void ZZZ_DebugTest( string stringa ) 
	{ 
		Debug.LogError( stringa ); 
	}
}

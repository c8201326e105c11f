/*
 * Wraps Google Play Games cloud state slots through one shared instance. A slot's bytes are saved
 * or loaded only when the local user is signed in, and a conflict keeps the server copy.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
public class CloudSave : OnStateLoadedListener {

	private static CloudSave sInstance = new CloudSave();
	//위의 sInstance변수를 프로퍼티로 호출할 수 있게 만든 것!
	public static CloudSave Instance	{
		get{
			return sInstance; //private접근자로 선언된 sInstance변수를 호출하는 프로퍼티
		}
	}
	
	
	public void SaveState(int numSlot, byte[] mySaveState){
		if(Social.localUser.authenticated){
			((PlayGamesPlatform)Social.Active).UpdateState(numSlot, mySaveState, this);				
		}else{	}
	}
	
	
	public void OnStateSaved(bool success, int slot){	
		if(success){	} 
		else{	}
	}
	public void LoadState(int nSlot){
		if(Social.localUser.authenticated){		
			((PlayGamesPlatform) Social.Active).LoadState(nSlot, this);
		}
	}
	public void OnStateLoaded(bool success, int slot, byte[] data){
		
	}
	
	/// <summary>
	/// When the local and server data for a slot differ, the server bytes are returned and the
	/// local bytes are dropped.
	/// </summary>
	public byte[] OnStateConflict(int slot, byte[] local, byte[] server){
		return server;
	}
}

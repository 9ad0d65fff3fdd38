using UnityEngine;
using NativeAds;

/// <summary>
/// The game's one door to the phone's native side: ads, rating, store purchases and quitting.
/// </summary>
public class ExternalInterfaceHandler {
	
	public delegate void ExternalCallback(eEXTERNAL_REQ_TYPE reqType, string requestedId, string receivedStatus);
	
	private static ExternalInterfaceHandler mInstance;
	
	public eEXTERNAL_Build_Type BuildType = eEXTERNAL_Build_Type.Free;
	public eEXTERNAL_BackGround_FullAds ExternalBackGroundAds;
	
	public static ExternalInterfaceHandler Instance {
		get {
			if(mInstance == null)
			{
				mInstance = new ExternalInterfaceHandler();
			}
			return mInstance;
		}
	}
	
	/// <summary>
	/// ApplicationQuit ends the game here; every other request goes to the native side, which
	/// answers a purchase through the callback with the requested id.
	/// </summary>
	public void SendRequest(eEXTERNAL_REQ_TYPE reqType, string data, ExternalCallback callback) {
		if(reqType == eEXTERNAL_REQ_TYPE.ApplicationQuit)
		{
			Application.Quit();
			return;
		}
		NativeBridge.Request(reqType.ToString(), data, reqType == eEXTERNAL_REQ_TYPE.InAppNonConsumable, status => {
			if(callback != null)
			{
				callback(reqType, data, status);
			}
		});
	}
}

/*
 * On first launch, gathers the device's language, OS version, platform name, model or generation
 * and unique identifier into nested Hashtables. It encodes them as JSON with MiniJSON and posts
 * them as UTF-8 bytes to an install-reporting URL. Start is a coroutine, so it waits at the yield
 * until the WWW request finishes. The PlayerPrefs key "CallHomeSubmitted" is set only when the
 * request returns no error, so a failed post runs again on the next launch. When _testCase is
 * true, both the URL and the identifier come from the test fields.
 */
using UnityEngine;
using System.Collections;
using System.Text;

public class CallHome : MonoBehaviour {
	
	public string _bundle_ID;
	public bool _testCase;
	public string _testUniqueID;
	
	public string _callHomeURL = "https://installs.example/api/app/newInstallations/";
	public string _testCallHomeURL = "https://installs.example/api/test/newInstallations/";
	
	// Use this for initialization
	IEnumerator Start () {
		
		
		if (!PlayerPrefs.HasKey("CallHomeSubmitted"))
		{	
			Debug.Log ("start process CallHome!");
			
			string language = Application.systemLanguage.ToString();
			string os = SystemInfo.operatingSystem;
			string system = iPhoneSettings.systemName;
			string uniqueID = iPhoneSettings.uniqueIdentifier;
			string device_model = iPhoneSettings.model;
			string device_generation = iPhoneSettings.generation.ToString();
			
			
			Hashtable json = new Hashtable();
			Hashtable device_param = new Hashtable();
			device_param.Add("lang", language);
			device_param.Add("osVer", os);
			device_param.Add("osName", system);
			
			// Android sends the model string, while any other platform sends the generation enum
			// as text.
			if (system == "Android OS"){
				device_param.Add("model", device_model);
			}
			else {
				device_param.Add("model", device_generation);
			}
			
			json.Add("device", device_param);

			if (system == "Android OS"){
				json.Add("appId", "and:packageName:" +_bundle_ID);
			}
			else {
				json.Add("appId", "ios:bundleId:" +_bundle_ID);
			}	
			
			Hashtable user_param = new Hashtable();
			
			string uploadUniqueID;
			if (_testCase){
				uploadUniqueID = _testUniqueID;
			}
			else {
				uploadUniqueID = uniqueID;
			}
			
			if (system == "Android OS"){
				user_param.Add("and:deviceId", uploadUniqueID);
			}
			else {
				user_param.Add("ios:deviceId", uploadUniqueID);
			}
			
			json.Add("user", user_param);
			
			// The resulting shape is {device:{lang,osVer,osName,model}, appId,
			// user:{"and:deviceId" or "ios:deviceId"}}.
			string encodedJSON= MiniJSON.JsonEncode(json);
			
			UTF8Encoding encoding = new UTF8Encoding();
			byte [] encodedBytes = encoding.GetBytes(encodedJSON);
			
			Hashtable postHeader = new Hashtable();
			postHeader.Add("Content-Type", "application/json");
			
			string uploadURL;
			if (_testCase){
				uploadURL = _testCallHomeURL;
			}
			else {
				uploadURL = _callHomeURL;
			}
			WWW upload = new WWW(uploadURL, encodedBytes, postHeader);
			
			yield return upload;
			
			if (upload.error == null){
				Debug.Log ("submited to CallHome server");
				PlayerPrefs.SetInt("CallHomeSubmitted", 1);
			}
			else {
				Debug.Log ("error occur!");
			}
		}	
	}		
}

using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A customized url scheme message from UniWebView by URL loading.
/// 
/// The <see cref="UniWebView"/> use custom prefix to indicate a signal message from web, such like, "yourscheme://hello?greet=hi".
/// 
/// A message object will be every useful when you want to pass something from web to manipulate your Unity scene. You can
/// use normal URL form of string (remember to escape string in JavaScript if you have any special character in it) and a message 
/// object will be passed to your listener.
/// </summary>
public struct UniWebViewMessage {
	
	/// <summary>
	/// The raw received message.
	/// </summary>
	public string rawMessage {
		get; private set;
	}
	
	/// <summary>
	/// The scheme of the received message.
	/// </summary>
	public string scheme {
		get; private set;
	}

	/// <summary>
	/// The path part of the received message, not including of querys.
	/// </summary>
	public string path {
		get; private set;
	}
	
	/// <summary>
	/// Arguments build from querys in this message.
	/// </summary>
	public Dictionary<string, string> args {
		get; private set;
	}
	
	/// <summary>
	/// Create a message object from a raw input message from a web page.
	/// 
	/// The string passed to this function must be a standard url string, wtith custom scheme. However, the path part of the URL can be
	/// lower case, upper case or mixed.
	/// </summary>
	/// <param name="rawMessage">Raw message comes from web.</param>
	public UniWebViewMessage(string rawMessage) {
        // A struct constructor must assign every field before calling the auto-property setters;
        // resetting this first satisfies that.
        this = new UniWebViewMessage();
		this.rawMessage = rawMessage;
		
		string[] spliter = new string[] {"://"};
		string[] uriComponents = rawMessage.Split(spliter, System.StringSplitOptions.None);
		
		// Without "://" only rawMessage is set; scheme, path and args stay null.
		if (uriComponents.Length >= 2) {
			this.scheme = uriComponents[0];
			string temp = string.Empty;
			
			for (int i = 1; i < uriComponents.Length; i++) {
				temp += (i > 1 ? "://" : string.Empty) + uriComponents[i];
			}
			
			string[] pathComponents = temp.Split('?');
            this.path = pathComponents[0].TrimEnd('/');
			this.args = new Dictionary<string, string>();
			
			if (pathComponents.Length > 1) {
				string[] querys = pathComponents[1].Split('&');
				
				foreach (string query in querys) {
					// Items without '=' are skipped. Only values are unescaped, not keys. A
					// repeated key keeps its last value.
					string[] kv = query.Split('=');
					
					if (kv.Length > 1) {
						this.args[kv[0]] = WWW.UnEscapeURL(kv[1]);
					}
				}
			}
		} else {
			Debug.LogError("Bad url scheme. Can not be parsed to UniWebViewMessage: " + rawMessage);
		}
	}
}

using UnityEngine;

/// <summary>
/// Static helpers that open the studio's web page and Twitter profile in the system browser.
/// </summary>
public static class MySocialNetworks
{
	public static void WebPage(){

		Application.OpenURL ("http://www.studio-site.example/");

	}

	public static void Twitter(){

		Application.OpenURL ("https://twitter.com/example_studio");

	}
}

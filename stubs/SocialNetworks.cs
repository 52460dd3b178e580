// Stand-in for the phone's share sheet plug-in: tells in one line what would be shared.
using System;

public class SocialNetworks
{
	public static void ShareURL(string title, string url)
	{
		Console.WriteLine("share: " + title + " " + url);
	}
}

// Stand-in for the FacebookSNS sign-in and social service: it reports the page it is asked to like and never reports a like back.
public class FacebookSNS
{
	static readonly FacebookSNS instance = new FacebookSNS();

	public static FacebookSNS Instance() => instance;

	public void LikePage(string pageId) => System.Console.WriteLine("facebook like page " + pageId);
}

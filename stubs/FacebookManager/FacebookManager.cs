// Stand-in for the Facebook sign-in plug-in's FacebookManager: sign-in is not rebuilt; a login
// request is recorded and never succeeds.
public class FacebookManager
{
	static FacebookManager instance = new FacebookManager ();
	public int loginsAsked;

	public static FacebookManager GetInstance ()
	{
		return instance;
	}

	public void SetLogin ()
	{
		loginsAsked++;
	}
}

/// <summary>
/// The one shared record of the signed-in user, bound to PlusConnector.m_UserData.
/// </summary>
public class UserData
{
	public string m_UniqID = "";
	public string m_UserID = "";
	public string m_Email = "";

	private static UserData current = null;

	public static UserData Instance
	{
		get{
			if (UserData.current == null){
				UserData.current = new UserData();
			}
			return current;
		}
	}
}

/*
 * Holds the result of a login as read-only values that COM callers read through ILoginContents.
 * The fields are protected, so only this class and its subclasses can set them.
 */
namespace WebServiceClient.NicoVideo {
using System.Web;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Diagnostics;

[ComVisible(true)]
[ComDefaultInterface(typeof(ILoginContents))]
[ClassInterface(ClassInterfaceType.None)]
[TypeConverter(typeof(ExpandableObjectConverter))]
[DebuggerDisplay("LoggedIn = {LoggedIn}")]
public class LoginContents : ILoginContents
{
	/// <summary>
	/// Starts the strings as empty rather than null, so callers always get a string before any
	/// login data is filled in. LoggedIn defaults to false.
	/// </summary>
	public LoginContents()
	{
		_mailAddress = "";
		_password = "";
		_userId = "";
	}
	public string MailAddress { get { return _mailAddress; } }
	public string Password { get { return _password; } }
	public bool LoggedIn { get { return _loggedIn; } }
	public string UserId { get { return _userId; } }
	protected string _mailAddress;
	protected string _password;
	protected bool _loggedIn;
	protected string _userId;
}
}

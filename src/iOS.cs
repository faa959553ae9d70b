using System.Runtime.InteropServices;
using UnityEngine;

/// <summary>
/// Every native entry point uses the "__Internal" library name, which binds to symbols linked into
/// the iOS app binary itself. A symbol missing from that binary fails when it is first called, not
/// when this class loads.
/// </summary>
public class iOS : MonoBehaviour
{
	//
	// Launch a compose email screen with the iOS Native email client.
	//
	[DllImport ("__Internal")]
	static extern void _OpenMailCompose(string emailAddress);
	public static void OpenMailCompose(string emailAddress)
	{
		_OpenMailCompose(emailAddress);
	}

	//
	// Launch a compose email screen with the iOS Native email client containing the subject.
	//
	[DllImport ("__Internal")]
	static extern void _OpenMailComposeWithSubject(string emailAddress, string subject);
	public static void OpenMailComposeWithSubject(string emailAddress, string subject)
	{
		_OpenMailComposeWithSubject(emailAddress, subject);
	}

	//
	// Launch a compose email screen with the iOS Native email client containing the subject and body.
	//
	[DllImport ("__Internal")]
	static extern void _OpenMailComposeWithSubjectAndBody(string emailAddress, string subject, string body);
	public static void OpenMailComposeWithSubjectAndBody(string emailAddress, string subject, string body)
	{
		_OpenMailComposeWithSubjectAndBody(emailAddress, subject, body);
	}

	//
	// Makes an iOS phone call using the iOS native phone application.
	//
	[DllImport ("__Internal")]
	static extern void _MakePhoneCall(string telephoneNumber);
	public static void MakePhoneCall(string telephoneNumber)
	{
		_MakePhoneCall(telephoneNumber);
	}

	//
	// Makes a Facetime call using the native FaceTime application.
	//
	[DllImport ("__Internal")]
	static extern void _MakeFaceTimeCall(string facetimeAddress);
	public static void MakeFaceTimeCall(string facetimeAddress)
	{
		_MakeFaceTimeCall(facetimeAddress);
	}

	//
	// Makes a Skype call using the native Skype application.
	//
	[DllImport ("__Internal")]
	static extern void _MakeSkypeCall(string skypeAddress);
	public static void MakeSkypeCall(string skypeAddress)
	{
		_MakeSkypeCall(skypeAddress);
	}

	//
	// Opens the native LinkedIn application to your profile.
	//
	[DllImport ("__Internal")]
	static extern void _OpenLinkedInProfile(string linkedinAddress);
	public static void OpenLinkedInProfile(string linkedinAddress)
	{
		_OpenLinkedInProfile(linkedinAddress);
	}

	//
	// Create and show an iOS native alert window with title, message, and single button text.
	//
	[DllImport ("__Internal")]
	static extern void _ShowAlertView(string title, string message, string button);
	public static void ShowAlertView(string title, string message, string button)
	{
		_ShowAlertView(title, message, button);
	}

	//
	// Create and show an iOS native alert window with title, message, and two button types.
	//
	[DllImport ("__Internal")]
	static extern void _ShowAlertViewTwoButton(string title, string message, string button1, string button2);
	/// <summary>
	/// The ShowAlertView overloads differ only by argument count: one button, two buttons, or two
	/// buttons plus a callback target.
	/// </summary>
	public static void ShowAlertView(string title, string message, string button1, string button2)
	{
		_ShowAlertViewTwoButton(title, message, button1, button2);
	}

	//
	// Create and show an iOS native alert window with title, message, button text, and returns button clicked to the specified method.
	//
	[DllImport ("__Internal")]
	static extern void _ShowAlertViewTwoButtonWithCallback(string title, string message, string button1, string button2, string gameObjectString, string methodNameString);
	/// <summary>
	/// gameObjectString and methodNameString are plain names, so renaming the target object or
	/// method compiles cleanly but no longer matches.
	/// </summary>
	public static void ShowAlertView(string title, string message, string button1, string button2, string gameObjectString, string methodNameString)
	{
		_ShowAlertViewTwoButtonWithCallback(title, message, button1, button2, gameObjectString, methodNameString);
	}

	//
	// Create and show an iOS native alert window with a single text-field and return the text to the specified method.
	//
	[DllImport ("__Internal")]
	static extern void _ShowAlertViewWithTextField(string title, string message, string gameObjectString, string methodNameString);
	/// <summary>
	/// The target names follow the same name-matching rule as the two-button callback overload.
	/// </summary>
	public static void ShowAlertViewWithTextField(string title, string message, string gameObjectString, string methodNameString)
	{
		_ShowAlertViewWithTextField(title, message, gameObjectString, methodNameString);
	}
}

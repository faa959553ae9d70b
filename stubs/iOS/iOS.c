/* Stand-in for the phone: the iOS app binary that the "__Internal" library name binds to. Not the
 * phone's code: each function prints what the phone would do with the arguments it got. */
#include <stdio.h>

#define SAY(...) (printf(__VA_ARGS__), putchar('\n'), fflush(stdout))

void _OpenMailCompose(const char *emailAddress)
{
	SAY("mail screen: to %s", emailAddress);
}

void _OpenMailComposeWithSubject(const char *emailAddress, const char *subject)
{
	SAY("mail screen: to %s, subject \"%s\"", emailAddress, subject);
}

void _OpenMailComposeWithSubjectAndBody(const char *emailAddress, const char *subject, const char *body)
{
	SAY("mail screen: to %s, subject \"%s\", body \"%s\"", emailAddress, subject, body);
}

void _MakePhoneCall(const char *telephoneNumber)
{
	SAY("phone: calling %s", telephoneNumber);
}

void _MakeFaceTimeCall(const char *facetimeAddress)
{
	SAY("FaceTime: calling %s", facetimeAddress);
}

void _MakeSkypeCall(const char *skypeAddress)
{
	SAY("Skype: calling %s", skypeAddress);
}

void _OpenLinkedInProfile(const char *linkedinAddress)
{
	SAY("LinkedIn: profile %s", linkedinAddress);
}

void _ShowAlertView(const char *title, const char *message, const char *button)
{
	SAY("alert \"%s\": \"%s\" [%s]", title, message, button);
}

void _ShowAlertViewTwoButton(const char *title, const char *message, const char *button1, const char *button2)
{
	SAY("alert \"%s\": \"%s\" [%s] [%s]", title, message, button1, button2);
}

void _ShowAlertViewTwoButtonWithCallback(const char *title, const char *message, const char *button1, const char *button2, const char *gameObjectString, const char *methodNameString)
{
	SAY("alert \"%s\": \"%s\" [%s] [%s], the button pressed goes to %s.%s", title, message, button1, button2, gameObjectString, methodNameString);
}

void _ShowAlertViewWithTextField(const char *title, const char *message, const char *gameObjectString, const char *methodNameString)
{
	SAY("alert \"%s\": \"%s\" [text field], the text goes to %s.%s", title, message, gameObjectString, methodNameString);
}

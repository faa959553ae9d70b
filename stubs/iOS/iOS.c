/* Stand-in for the phone: the iOS app binary that the "__Internal" library name binds to. Not the
 * phone's code: each function prints what the phone would do with the arguments it got. */
#include <stdio.h>

static void show(const char *what, const char *a, const char *b, const char *c)
{
	printf("%s: %s", what, a);
	if (b) printf(" | %s", b);
	if (c) printf(" | %s", c);
	printf("\n");
	fflush(stdout);
}

void _OpenMailCompose(const char *emailAddress) { show("mail compose to", emailAddress, NULL, NULL); }
void _OpenMailComposeWithSubject(const char *emailAddress, const char *subject) { show("mail compose to", emailAddress, subject, NULL); }
void _OpenMailComposeWithSubjectAndBody(const char *emailAddress, const char *subject, const char *body) { show("mail compose to", emailAddress, subject, body); }
void _MakePhoneCall(const char *telephoneNumber) { show("phone call to", telephoneNumber, NULL, NULL); }
void _MakeFaceTimeCall(const char *facetimeAddress) { show("FaceTime call to", facetimeAddress, NULL, NULL); }
void _MakeSkypeCall(const char *skypeAddress) { show("Skype call to", skypeAddress, NULL, NULL); }
void _OpenLinkedInProfile(const char *linkedinAddress) { show("LinkedIn profile", linkedinAddress, NULL, NULL); }
void _ShowAlertView(const char *title, const char *message, const char *button) { show("alert", title, message, button); }

void _ShowAlertViewTwoButton(const char *title, const char *message, const char *button1, const char *button2)
{
	show("alert", title, message, button1);
	show("  second button", button2, NULL, NULL);
}

void _ShowAlertViewTwoButtonWithCallback(const char *title, const char *message, const char *button1, const char *button2, const char *gameObjectString, const char *methodNameString)
{
	_ShowAlertViewTwoButton(title, message, button1, button2);
	show("  answers", gameObjectString, methodNameString, NULL);
}

void _ShowAlertViewWithTextField(const char *title, const char *message, const char *gameObjectString, const char *methodNameString)
{
	show("alert with text field", title, message, NULL);
	show("  answers", gameObjectString, methodNameString, NULL);
}

/*
 * Stand-in for the two window functions of user32.dll that the post window's music detection
 * calls. There is no desktop window list here, so it stands in for one with a single media
 * player window: its class comes from the environment variable LJNET_PLAYER_CLASS and its title
 * from LJNET_PLAYER_TITLE. With LJNET_PLAYER_CLASS unset there is no window at all.
 * lj_net.exe.config maps "user32.dll" to this library.
 */
#include <stdlib.h>
#include <string.h>

/* The one window's handle; 0 means no window, as FindWindow reports it. */
#define PLAYER_WINDOW 1u

unsigned int FindWindow(const char *className, const char *windowName)
{
	const char *playerClass = getenv("LJNET_PLAYER_CLASS");
	const char *playerTitle = getenv("LJNET_PLAYER_TITLE");

	if (playerClass == NULL)
		return 0;
	if (className != NULL && strcmp(className, playerClass) != 0)
		return 0;
	if (windowName != NULL && strcmp(windowName, playerTitle != NULL ? playerTitle : "") != 0)
		return 0;
	return PLAYER_WINDOW;
}

/* Copies at most maxCount - 1 characters of the title and a terminator; returns the length. */
unsigned int GetWindowText(unsigned int window, char *text, unsigned int maxCount)
{
	const char *playerTitle = getenv("LJNET_PLAYER_TITLE");
	size_t length;

	if (maxCount == 0)
		return 0;
	text[0] = '\0';
	if (window != PLAYER_WINDOW || FindWindow(NULL, NULL) == 0 || playerTitle == NULL)
		return 0;
	length = strlen(playerTitle);
	if (length > maxCount - 1)
		length = maxCount - 1;
	memcpy(text, playerTitle, length);
	text[length] = '\0';
	return (unsigned int)length;
}

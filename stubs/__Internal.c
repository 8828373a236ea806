/* Stand-in for the iPhone player's native "__Internal" entry points that ChartboostDelegate
 * calls (a device, not rebuilt): each prints its call with its arguments and keeps that text,
 * which lastCall hands to a test. A C# bool arrives as a 4-byte int. */
#include <stdio.h>

static char last[512];

#define RECORD(...) (snprintf(last, sizeof last, __VA_ARGS__), puts(last), fflush(stdout))

void _installCB(const char *delStr, int cacheBool, const char *idStr, const char *sigStr) {
	RECORD("_installCB(%s, %d, %s, %s)", delStr, cacheBool, idStr, sigStr);
}

void _displayInterstitial(const char *locationStr) {
	RECORD("_displayInterstitial(%s)", locationStr);
}

void _displayMoreApps(void) {
	RECORD("_displayMoreApps()");
}

void _setShouldRequestInterstitial(int b) {
	RECORD("_setShouldRequestInterstitial(%d)", b);
}

void _setShouldDisplayInterstitial(int b) {
	RECORD("_setShouldDisplayInterstitial(%d)", b);
}

void _setShouldDisplayMoreApps(int b) {
	RECORD("_setShouldDisplayMoreApps(%d)", b);
}

const char *lastCall(void) {
	return last;
}

/* Ersatz für winmm.dll (sndPlaySound) und Kernel32 (GetVolumeInformation), gebaut mit gcc
 * zu libwin32stub.so; App.config von MP3Fader leitet beide DLL-Namen hierher um.
 * Das CD-Laufwerk ist der Ordner aus der Umgebungsvariable MP3FADER_CD. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

/* Spielt nichts ab; meldet auf stderr, wie viele Bytes die WAV-Daten haben (RIFF-Größe + 8). */
int sndPlaySound(const unsigned char *sound, int flags)
{
	unsigned long size = 0;
	if (sound != NULL && memcmp(sound, "RIFF", 4) == 0)
		size = (sound[4] | sound[5] << 8 | sound[6] << 16 | (unsigned long)sound[7] << 24) + 8;
	fprintf(stderr, "sndPlaySound: %lu Bytes WAV erhalten (Flags 0x%x), kein Ton\n", size, flags);
	return 1;
}

/* Volume-Name = letzter Teil des Ordners aus MP3FADER_CD; ohne die Variable liegt keine CD
 * im Laufwerk und der Aufruf schlägt fehl (0). Strings kommen als UTF-8 (CharSet Ansi). */
int GetVolumeInformation(const char *rootPathName, char *volumeNameBuffer, int volumeNameSize,
	int *volumeSerialNumber, int *maximumComponentLength, int *fileSystemFlags,
	char *fileSystemNameBuffer, int fileSystemNameSize)
{
	const char *cd = getenv("MP3FADER_CD");
	const char *name;
	size_t len;

	if (cd == NULL || cd[0] == '\0')
		return 0;

	len = strlen(cd);
	while (len > 1 && cd[len - 1] == '/')
		len--;
	name = cd + len;
	while (name > cd && name[-1] != '/')
		name--;
	len = cd + len - name;

	if (volumeNameBuffer != NULL && volumeNameSize > 0) {
		if (len > (size_t)volumeNameSize - 1)
			len = volumeNameSize - 1;
		memcpy(volumeNameBuffer, name, len);
		volumeNameBuffer[len] = '\0';
	}
	if (volumeSerialNumber != NULL)
		*volumeSerialNumber = 0;
	if (maximumComponentLength != NULL)
		*maximumComponentLength = 255;
	if (fileSystemFlags != NULL)
		*fileSystemFlags = 0;
	if (fileSystemNameBuffer != NULL && fileSystemNameSize > 0)
		fileSystemNameBuffer[0] = '\0';
	return 1;
}

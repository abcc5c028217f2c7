/* Stand-in for the U8 dongle reader SGV80.dll: reads the dongle's text from the file named by SGV80_DOG. */
#include <stdio.h>
#include <stdlib.h>

int ReadDogInfo(char *pBuffer)
{
    const char *path = getenv("SGV80_DOG");
    FILE *f = path ? fopen(path, "rb") : NULL;
    pBuffer[0] = 0;
    if (!f) return 1;
    pBuffer[fread(pBuffer, 1, 511, f)] = 0;
    fclose(f);
    return 0;
}

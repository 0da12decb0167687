/*
 * Stand-in for LicenseLib.dll, the maker's licence library (not available here).
 * Built as libLicenseLib.so beside the programs; only the two calls they make are here.
 * GetLicense always refuses: no licence is ever granted by this stand-in.
 * ReadPassDat fills the product data from the plain text file LicenseLib.dat in the given
 * folder (lines "field=value", field names as in TPassDat); -1 when the file is missing.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stddef.h>

typedef struct {
    int lcnTryalDay;
    int lcnProdMode;
    char lcnProdID[32];
    char lcnAppName[64], lcnAppNameEn[64];
    char lcnURL[512], lcnURLEn[512], lcnOnlURL[512], lcnOnlURLEn[512];
    char lcnOffURL[512], lcnOffURLEn[512], lcnPassURL[512], lcnPassURLEn[512];
    char lcnBtn1Text[128], lcnBtn1TextEn[128], lcnBtn2Text[128], lcnBtn2TextEn[128];
    char lcnBtn3Text[128], lcnBtn3TextEn[128];
    char lcnNoteText[2048], lcnNoteTextEn[2048];
} TPassDat;

/* Three ints and five 32-byte strings in both programs: 172 bytes. */
typedef struct {
    int lcnStartDate, lcnLastDate, lcnStatus;
    char lcnProdID[32], lcnLicense[32], lcnMCCode[32], lcnPassCode[32], lcnUSBSerial[32];
} TLicense;

int GetLicense(TLicense *lic)
{
    memset(lic, 0, sizeof(TLicense));
    return 0;
}

#define FIELD(f) { #f, offsetof(TPassDat, f), sizeof(((TPassDat *)0)->f) }
static const struct { const char *name; size_t off, size; } fields[] = {
    FIELD(lcnProdID), FIELD(lcnAppName), FIELD(lcnAppNameEn), FIELD(lcnURL), FIELD(lcnURLEn),
    FIELD(lcnOnlURL), FIELD(lcnOnlURLEn), FIELD(lcnOffURL), FIELD(lcnOffURLEn),
    FIELD(lcnPassURL), FIELD(lcnPassURLEn), FIELD(lcnBtn1Text), FIELD(lcnBtn1TextEn),
    FIELD(lcnBtn2Text), FIELD(lcnBtn2TextEn), FIELD(lcnBtn3Text), FIELD(lcnBtn3TextEn),
    FIELD(lcnNoteText), FIELD(lcnNoteTextEn),
};

int ReadPassDat(TPassDat *pdat, const char *upath)
{
    char path[4096], line[4096];
    snprintf(path, sizeof path, "%s/LicenseLib.dat", upath);
    FILE *f = fopen(path, "r");
    if (!f)
        return -1;
    memset(pdat, 0, sizeof(TPassDat));
    while (fgets(line, sizeof line, f)) {
        line[strcspn(line, "\r\n")] = 0;
        char *eq = strchr(line, '=');
        if (!eq)
            continue;
        *eq++ = 0;
        if (!strcmp(line, "lcnTryalDay"))
            pdat->lcnTryalDay = atoi(eq);
        else if (!strcmp(line, "lcnProdMode"))
            pdat->lcnProdMode = atoi(eq);
        for (size_t i = 0; i < sizeof fields / sizeof fields[0]; i++)
            if (!strcmp(line, fields[i].name))
                strncpy((char *)pdat + fields[i].off, eq, fields[i].size - 1);
    }
    fclose(f);
    return 0;
}

/*
 * Stand-in for the USB radio dongle's native library (DllImport name "TwinDongle", see 015
 * Interop/NativeMethods.cs), built to libTwinDongle.so for Mono.
 *
 * It simulates one dongle that hears one alarm system. Everything the simulated hardware holds
 * lives in a text state file that this library creates with defaults on first use and reads again
 * at every call, so a test can read and change it between calls:
 *   - path: $TWINDONGLE_STATE, else "TwinDongle.state" beside this library;
 *   - one "key=value" per line, '#' starts a comment; bytes are written as hex digits;
 *   - zone.<ADDRESS>.<ID>=<HEX> is memory zone ID (TypeMemoryArea value) of the device at the
 *     3-byte ADDRESS: a 16-byte header (type, size, descriptor...) followed by its content.
 * Sessions, the last error and the progress status live in the process, as in a real dongle
 * driver.
 *
 * Layouts are those the managed structs marshal to (natural alignment): MediaInfo 32 bytes,
 * DeviceInfo 5, CodesAccess 12, AddressInova 3, ReponseAccessTelegestion 2,
 * ReponseVersionLogiciel 8, ReponseProgressStatus 12, DateInova 12. BOOL results are 4-byte ints.
 */
#define _GNU_SOURCE
#include <ctype.h>
#include <dlfcn.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

typedef struct { uint8_t IndexUsb; uint8_t Name[20]; int32_t Media; uint8_t AddressInova[3]; } MediaInfo;
typedef struct { uint8_t IndexInova; uint8_t AddressInova[3]; uint8_t SerialNumber; } DeviceInfo;
typedef struct { uint8_t CodeMaitre[6]; uint8_t CodeInstallateur[6]; } CodesAccess;
typedef struct { uint8_t EtatConnexion; uint8_t TypeUtilisateur; } ReponseAccessTelegestion;
typedef struct { uint8_t IndexUsb; uint8_t Applicatif[3]; uint8_t Transcap; uint8_t StackUsb[3]; } ReponseVersionLogiciel;
typedef struct { uint16_t CurrentBlock; uint16_t TotalBlock; int32_t ErrorCode; int32_t FirmwareState; } ReponseProgressStatus;
typedef struct { char Day[2]; char Month[2]; char Year[4]; char Hour[2]; char Minute[2]; } DateInova;

/* EnumError */
enum { NoError = 0, ErrorSendMessage = 1, ErrorReadMessage = 2, ErrorProductInLocalMode = 3, ErrorBufferOverSize = 4,
       ErrorRessourceInavailable = 5, ErrorAddressAlarmSystemUnknow = 6, ErrorSessionTimeOut = 7, ErrorSessionFailed = 8,
       ErrorIdMemoryAreaUnknow = 9, ErrorRadio = 10, ErrorDongleFirmware = 11 };

/* Connection states answered to OpenSession (see DongleCommunicator). */
#define STATE_OK_INSTALLER 0x00
#define STATE_OK_MONITORING_OPERATOR 0x01
#define STATE_OUT_OF_REACH 0xFC
#define STATE_INCORRECT_CODE 0xFE
#define STATE_ALREADY_OPENED 0xFF

#define FIRMWARE_BLOCK_SIZE 64
#define FIRMWARE_STATE_DEVICE_RESET 8
#define MAX_ZONES 256

typedef struct { uint8_t address[3]; uint16_t id; uint32_t length; uint8_t *data; } Zone;

typedef struct {
    int present;
    uint8_t index;
    char name[21];
    int media;
    uint8_t address[3];
    uint8_t firmware[3];
    uint8_t transcap;
    uint8_t stack[3];
    uint8_t systemAddress[3];
    uint8_t systemSerial;
    char codeMaster[7];
    char codeInstaller[7];
    char codeMonitoring[7];
    long dateOffset;
    char mode[8];
    char anomaly[8];
    char lastCommand[256];
    int commandCount;
    int nzones;
    Zone zones[MAX_ZONES];
} State;

static State g_state;
static int g_sessionOpen;
static int g_lastError;
static ReponseProgressStatus g_progress;
static uint8_t *g_readBuffer;

/* ---------------------------------------------------------------- state file */

static const char *StatePath(void)
{
    static char path[4096];
    const char *env = getenv("TWINDONGLE_STATE");
    if (env != NULL && env[0] != '\0')
        return env;
    Dl_info info;
    if (dladdr((void *)&StatePath, &info) != 0 && info.dli_fname != NULL) {
        const char *slash = strrchr(info.dli_fname, '/');
        if (slash != NULL) {
            snprintf(path, sizeof(path), "%.*s/TwinDongle.state", (int)(slash - info.dli_fname), info.dli_fname);
            return path;
        }
    }
    return "TwinDongle.state";
}

static void FreeZones(State *s)
{
    for (int i = 0; i < s->nzones; i++)
        free(s->zones[i].data);
    s->nzones = 0;
}

static int HexValue(char c)
{
    if (c >= '0' && c <= '9') return c - '0';
    c = (char)toupper((unsigned char)c);
    if (c >= 'A' && c <= 'F') return c - 'A' + 10;
    return -1;
}

/* Parses hex digits into out (at most max bytes); returns the byte count or -1. */
static long ParseHex(const char *text, uint8_t *out, long max)
{
    long n = 0;
    while (text[0] != '\0' && text[1] != '\0' && n < max) {
        int h = HexValue(text[0]), l = HexValue(text[1]);
        if (h < 0 || l < 0) return -1;
        out[n++] = (uint8_t)(h * 16 + l);
        text += 2;
    }
    return n;
}

static void WriteHex(FILE *f, const uint8_t *bytes, long n)
{
    for (long i = 0; i < n; i++)
        fprintf(f, "%02X", bytes[i]);
}

static Zone *FindZone(State *s, const uint8_t address[3], uint16_t id)
{
    for (int i = 0; i < s->nzones; i++)
        if (s->zones[i].id == id && memcmp(s->zones[i].address, address, 3) == 0)
            return &s->zones[i];
    return NULL;
}

static int HasAddress(State *s, const uint8_t address[3])
{
    for (int i = 0; i < s->nzones; i++)
        if (memcmp(s->zones[i].address, address, 3) == 0)
            return 1;
    return 0;
}

static Zone *StoreZone(State *s, const uint8_t address[3], uint16_t id, const uint8_t *data, uint32_t length)
{
    Zone *zone = FindZone(s, address, id);
    if (zone == NULL) {
        if (s->nzones == MAX_ZONES) return NULL;
        zone = &s->zones[s->nzones++];
        memcpy(zone->address, address, 3);
        zone->id = id;
        zone->data = NULL;
    }
    uint8_t *copy = malloc(length > 0 ? length : 1);
    if (copy == NULL) return NULL;
    memcpy(copy, data, length);
    free(zone->data);
    zone->data = copy;
    zone->length = length;
    return zone;
}

/* A memory area as the program decodes it: 16-byte header, then the content. */
static void AddDefaultZone(State *s, uint16_t id, uint32_t size, uint16_t descriptor)
{
    uint8_t *area = calloc(size, 1);
    area[0x01] = (uint8_t)id;
    area[0x02] = (uint8_t)(size >> 16); area[0x03] = (uint8_t)(size >> 8); area[0x04] = (uint8_t)size;
    area[0x08] = 0x01;                          /* read / write */
    area[0x09] = 0x01;                          /* structure */
    area[0x0A] = 0x01;                          /* version */
    area[0x0B] = (uint8_t)(descriptor >> 8); area[0x0C] = (uint8_t)descriptor;
    switch (id) {
    case 4:  area[0x10] = 4; area[0x30] = 4; break;                  /* code length, working zones */
    case 26: area[0x14] = 0x00; break;                               /* system mode */
    case 33: memcpy(area + 984, s->systemAddress, 3);                /* alarm system InovaId */
             memset(area + 987, 0xFF, 1391 - 987); break;            /* no device learned */
    case 35: area[0x10] = 1; area[0x11] = 3; area[0x12] = 5; break; /* firmware version */
    case 32: memcpy(area + 0x10, s->systemAddress, 3); break;        /* production: InovaId */
    case 17: memcpy(area + 16, "000000123411567822444444", 24); break; /* master, installer, monitoring, video */
    case 49: memset(area + 18, 0xFF, size - 18); break;              /* hand badge: every slot empty */
    }
    StoreZone(s, s->systemAddress, id, area, size);
    free(area);
}

static void Defaults(State *s)
{
    memset(s, 0, sizeof(*s));
    s->present = 1;
    s->index = 0;
    strcpy(s->name, "TwinDongle USB");
    s->media = 1;                               /* radio */
    s->address[0] = 0x00; s->address[1] = 0x00; s->address[2] = 0x01;
    s->firmware[0] = 0x01; s->firmware[1] = 0x00; s->firmware[2] = 0x15;
    s->transcap = 0x01;
    s->stack[0] = 0x01; s->stack[1] = 0x00; s->stack[2] = 0x00;
    s->systemAddress[0] = 0x12; s->systemAddress[1] = 0xAB; s->systemAddress[2] = 0x34;
    s->systemSerial = 0x01;
    strcpy(s->codeMaster, "0000");
    strcpy(s->codeInstaller, "1234");
    strcpy(s->codeMonitoring, "5678");
    strcpy(s->mode, "100");
    strcpy(s->anomaly, "000000");
    AddDefaultZone(s, 4, 128, 0x0103);          /* UserParameters */
    AddDefaultZone(s, 5, 64, 0x0107);           /* AfterSalesService */
    AddDefaultZone(s, 16, 1020, 0x0106);        /* EventLog: count, index, 100 events of 10 bytes */
    AddDefaultZone(s, 17, 512, 0x0105);         /* AccessCodes */
    AddDefaultZone(s, 26, 640, 0x0101);         /* Status */
    AddDefaultZone(s, 33, 6000, 0x0100);        /* Learning */
    AddDefaultZone(s, 35, 64, 0x0102);          /* FactoryOptions */
    AddDefaultZone(s, 32, 64, 0x0001);          /* Production */
    AddDefaultZone(s, 42, 512, 0x0104);         /* AutomaticOnOff */
    AddDefaultZone(s, 18, 64, 0x0109);          /* parameters protections */
    AddDefaultZone(s, 34, 1020, 0x0108);        /* EventLogDebug: count, index, 100 events of 10 bytes */
    AddDefaultZone(s, 48, 420, 0x0000);         /* Stack: count, index, 100 items of 4 bytes */
    AddDefaultZone(s, 49, 9018, 0x0000);        /* HandBadge: index, 1000 slots of 9 bytes */
}

static int SaveState(State *s)
{
    const char *path = StatePath();
    char temp[4200];
    snprintf(temp, sizeof(temp), "%s.tmp", path);
    FILE *f = fopen(temp, "w");
    if (f == NULL) return 0;
    fprintf(f, "# TwinDongle stand-in state: one dongle hearing one alarm system (see stubs/dongle/README.md)\n");
    fprintf(f, "dongle.present=%d\n", s->present);
    fprintf(f, "dongle.index=%u\n", s->index);
    fprintf(f, "dongle.name=%s\n", s->name);
    fprintf(f, "dongle.media=%d\n", s->media);
    fprintf(f, "dongle.address="); WriteHex(f, s->address, 3); fputc('\n', f);
    fprintf(f, "dongle.firmware="); WriteHex(f, s->firmware, 3); fputc('\n', f);
    fprintf(f, "dongle.transcap=%u\n", s->transcap);
    fprintf(f, "dongle.stack="); WriteHex(f, s->stack, 3); fputc('\n', f);
    fprintf(f, "system.address="); WriteHex(f, s->systemAddress, 3); fputc('\n', f);
    fprintf(f, "system.serial=%u\n", s->systemSerial);
    fprintf(f, "system.code.master=%s\n", s->codeMaster);
    fprintf(f, "system.code.installer=%s\n", s->codeInstaller);
    fprintf(f, "system.code.monitoring=%s\n", s->codeMonitoring);
    fprintf(f, "system.dateoffset=%ld\n", s->dateOffset);
    fprintf(f, "system.mode=%s\n", s->mode);
    fprintf(f, "system.anomaly=%s\n", s->anomaly);
    fprintf(f, "system.lastcommand=%s\n", s->lastCommand);
    fprintf(f, "system.commandcount=%d\n", s->commandCount);
    for (int i = 0; i < s->nzones; i++) {
        fprintf(f, "zone.");
        WriteHex(f, s->zones[i].address, 3);
        fprintf(f, ".%u=", s->zones[i].id);
        WriteHex(f, s->zones[i].data, s->zones[i].length);
        fputc('\n', f);
    }
    if (fclose(f) != 0) return 0;
    return rename(temp, path) == 0;
}

static void CopyText(char *target, size_t size, const char *value)
{
    snprintf(target, size, "%s", value);
}

static void ApplyLine(State *s, char *key, char *value)
{
    if (strcmp(key, "dongle.present") == 0) s->present = atoi(value);
    else if (strcmp(key, "dongle.index") == 0) s->index = (uint8_t)atoi(value);
    else if (strcmp(key, "dongle.name") == 0) CopyText(s->name, sizeof(s->name), value);
    else if (strcmp(key, "dongle.media") == 0) s->media = atoi(value);
    else if (strcmp(key, "dongle.address") == 0) ParseHex(value, s->address, 3);
    else if (strcmp(key, "dongle.firmware") == 0) ParseHex(value, s->firmware, 3);
    else if (strcmp(key, "dongle.transcap") == 0) s->transcap = (uint8_t)atoi(value);
    else if (strcmp(key, "dongle.stack") == 0) ParseHex(value, s->stack, 3);
    else if (strcmp(key, "system.address") == 0) ParseHex(value, s->systemAddress, 3);
    else if (strcmp(key, "system.serial") == 0) s->systemSerial = (uint8_t)atoi(value);
    else if (strcmp(key, "system.code.master") == 0) CopyText(s->codeMaster, sizeof(s->codeMaster), value);
    else if (strcmp(key, "system.code.installer") == 0) CopyText(s->codeInstaller, sizeof(s->codeInstaller), value);
    else if (strcmp(key, "system.code.monitoring") == 0) CopyText(s->codeMonitoring, sizeof(s->codeMonitoring), value);
    else if (strcmp(key, "system.dateoffset") == 0) s->dateOffset = atol(value);
    else if (strcmp(key, "system.mode") == 0) CopyText(s->mode, sizeof(s->mode), value);
    else if (strcmp(key, "system.anomaly") == 0) CopyText(s->anomaly, sizeof(s->anomaly), value);
    else if (strcmp(key, "system.lastcommand") == 0) CopyText(s->lastCommand, sizeof(s->lastCommand), value);
    else if (strcmp(key, "system.commandcount") == 0) s->commandCount = atoi(value);
    else if (strncmp(key, "zone.", 5) == 0) {
        uint8_t address[3];
        char *dot = strchr(key + 5, '.');
        if (dot == NULL || dot - (key + 5) != 6) return;
        *dot = '\0';
        if (ParseHex(key + 5, address, 3) != 3) return;
        long length = (long)strlen(value) / 2;
        uint8_t *data = malloc(length > 0 ? length : 1);
        if (ParseHex(value, data, length) == length)
            StoreZone(s, address, (uint16_t)atoi(dot + 1), data, (uint32_t)length);
        free(data);
    }
}

/* Reads the state file again (it is the simulated hardware), creating it on first use. */
static int LoadState(void)
{
    FreeZones(&g_state);
    const char *path = StatePath();
    FILE *f = fopen(path, "r");
    if (f == NULL) {
        Defaults(&g_state);
        return SaveState(&g_state);
    }
    memset(&g_state, 0, sizeof(g_state));
    fseek(f, 0, SEEK_END);
    long size = ftell(f);
    fseek(f, 0, SEEK_SET);
    char *text = malloc(size + 1);
    size_t read = fread(text, 1, size, f);
    text[read] = '\0';
    fclose(f);
    for (char *line = strtok(text, "\n"); line != NULL; line = strtok(NULL, "\n")) {
        size_t n = strlen(line);
        if (n > 0 && line[n - 1] == '\r') line[n - 1] = '\0';
        if (line[0] == '#' || line[0] == '\0') continue;
        char *equal = strchr(line, '=');
        if (equal == NULL) continue;
        *equal = '\0';
        ApplyLine(&g_state, line, equal + 1);
    }
    free(text);
    return 1;
}

/* ---------------------------------------------------------------- helpers */

static int DongleReady(uint8_t idDongle)
{
    if (!LoadState()) { g_lastError = ErrorRessourceInavailable; return 0; }
    if (!g_state.present || idDongle != g_state.index) { g_lastError = ErrorRessourceInavailable; return 0; }
    return 1;
}

static int SessionReady(uint8_t idDongle)
{
    if (!DongleReady(idDongle)) return 0;
    if (!g_sessionOpen) { g_lastError = ErrorSessionFailed; return 0; }
    return 1;
}

/* An access code as the dongle receives it: one digit value (0-9) a byte, 0xFF past its end. */
static int DecodeCode(const uint8_t code[6], char out[7])
{
    int n = 0;
    for (; n < 6 && code[n] != 0xFF; n++) {
        if (code[n] > 9) return 0;
        out[n] = (char)('0' + code[n]);
    }
    out[n] = '\0';
    return 1;
}

static struct tm Now(void)
{
    time_t t = time(NULL) + g_state.dateOffset;
    struct tm tm;
    localtime_r(&t, &tm);
    return tm;
}

static int Digits(const char *text, int count)
{
    int value = 0;
    for (int i = 0; i < count; i++) {
        if (text[i] < '0' || text[i] > '9') return -1;
        value = value * 10 + (text[i] - '0');
    }
    return value;
}

/* The mode the alarm system takes on the system commands (see 007 SystemCommandService). */
static void ApplyCommand(State *s, const char *command)
{
    if (strcmp(command, "#21##") == 0) strcpy(s->mode, "900");
    else if (strcmp(command, "#23##") == 0) strcpy(s->mode, "9FF");
    else if (strcmp(command, "#2##") == 0) strcpy(s->mode, "000");
    else if (strcmp(command, "#3##") == 0) strcpy(s->mode, "100");
    else if (strcmp(command, "#25##") == 0) strcpy(s->mode, "7FF");
    else if (strcmp(command, "#27##") == 0) strcpy(s->mode, "8FF");
    else if (strcmp(command, "#33##") == 0) strcpy(s->mode, "6FF");
}

/* ---------------------------------------------------------------- exports */

static int Impl_GetMediaCom(MediaInfo *mediaInfoTab, uint8_t count)
{
    int found = 0;
    LoadState();
    for (int i = 0; i < count; i++)
        mediaInfoTab[i].IndexUsb = 0xFF;
    if (g_state.present && count > 0) {
        MediaInfo *media = &mediaInfoTab[0];
        media->IndexUsb = g_state.index;
        memset(media->Name, 0, sizeof(media->Name));
        memcpy(media->Name, g_state.name, strlen(g_state.name));
        media->Media = g_state.media;
        memcpy(media->AddressInova, g_state.address, 3);
        found = 1;
    }
    g_lastError = found ? NoError : ErrorRessourceInavailable;
    return found;
}

static int Impl_GetDevicesInfo(uint8_t idDongle, DeviceInfo *deviceInfoTab, uint8_t count, uint32_t timeOutSessionSec)
{
    (void)timeOutSessionSec;
    for (int i = 0; i < count; i++)
        deviceInfoTab[i].IndexInova = 0xFF;
    if (!DongleReady(idDongle) || count == 0) return 0;
    if (g_state.media != 1) { g_lastError = ErrorProductInLocalMode; return 0; }
    deviceInfoTab[0].IndexInova = 0;
    memcpy(deviceInfoTab[0].AddressInova, g_state.systemAddress, 3);
    deviceInfoTab[0].SerialNumber = g_state.systemSerial;
    g_lastError = NoError;
    return 1;
}

static int Impl_OpenSession(uint8_t idDongle, const CodesAccess *codesAccess, const uint8_t *addressDest,
                ReponseAccessTelegestion *reponse, uint32_t timeOutSession)
{
    (void)timeOutSession;
    char master[7], installer[7];
    reponse->EtatConnexion = STATE_OUT_OF_REACH;
    reponse->TypeUtilisateur = 0xFF;
    if (!DongleReady(idDongle)) return 0;
    if (g_sessionOpen) { reponse->EtatConnexion = STATE_ALREADY_OPENED; g_lastError = ErrorRessourceInavailable; return 0; }
    if (memcmp(addressDest, g_state.systemAddress, 3) != 0) { g_lastError = ErrorAddressAlarmSystemUnknow; return 0; }
    int valid = DecodeCode(codesAccess->CodeMaitre, master) && DecodeCode(codesAccess->CodeInstallateur, installer);
    if (valid && master[0] != '\0' && strcmp(master, g_state.codeMaster) != 0)
        valid = 0;
    if (valid && installer[0] != '\0' && strcmp(installer, g_state.codeInstaller) == 0) {
        reponse->EtatConnexion = STATE_OK_INSTALLER;
        reponse->TypeUtilisateur = 0x00;
    } else if (valid && installer[0] != '\0' && strcmp(installer, g_state.codeMonitoring) == 0) {
        reponse->EtatConnexion = STATE_OK_MONITORING_OPERATOR;
        reponse->TypeUtilisateur = 0x01;
    } else {
        reponse->EtatConnexion = STATE_INCORRECT_CODE;
        g_lastError = ErrorSessionFailed;
        return 0;
    }
    g_sessionOpen = 1;
    g_lastError = NoError;
    return 1;
}

static int Impl_GetLastError(uint8_t idDongle)
{
    (void)idDongle;
    return g_lastError;
}

static int Impl_CloseSession(uint8_t idDongle)
{
    if (!DongleReady(idDongle)) return 0;
    g_sessionOpen = 0;
    g_lastError = NoError;
    return 1;
}

static int Impl_GetVersion(uint8_t idDongle, ReponseVersionLogiciel *reponse, uint32_t timeOutSessionSec)
{
    (void)timeOutSessionSec;
    if (!DongleReady(idDongle)) return 0;
    reponse->IndexUsb = g_state.index;
    memcpy(reponse->Applicatif, g_state.firmware, 3);
    reponse->Transcap = g_state.transcap;
    memcpy(reponse->StackUsb, g_state.stack, 3);
    g_lastError = NoError;
    return 1;
}

static ReponseProgressStatus Impl_LaunchProgressStatus(uint8_t idDongle, ReponseProgressStatus *reponse)
{
    (void)idDongle;
    *reponse = g_progress;
    return g_progress;
}

/* The plug's memory space (TypeMemoryArea): its user parameters, production, factory settings and options,
 * after-sales, video parameters and main firmware. */
static int IsPlugZone(uint16_t id)
{
    return id == 29 || id == 30 || id == 39 || id == 40 || id == 41 || id == 43 || id == 44;
}

static int Impl_ReadBlocData(uint8_t idDongle, uint8_t **dataPtrOut, uint32_t *dataSizeOut, uint16_t idZone,
                 const uint8_t *addressDest, uint32_t timeOutSessionSec)
{
    (void)timeOutSessionSec;
    if (!SessionReady(idDongle)) return 0;
    if (!HasAddress(&g_state, addressDest)) { g_lastError = ErrorAddressAlarmSystemUnknow; return 0; }
    if (idZone == 0xFFFF || idZone == 0xFFFD) {
        /* All (65535) / AllPlug (65533): every zone of the device outside / inside the plug's memory space, one
         * after the other. */
#define TAKEN(z) (memcmp((z).address, addressDest, 3) == 0 && IsPlugZone((z).id) == (idZone == 0xFFFD))
        uint32_t total = 0;
        for (int i = 0; i < g_state.nzones; i++)
            if (TAKEN(g_state.zones[i])) total += g_state.zones[i].length;
        free(g_readBuffer);
        g_readBuffer = malloc(total > 0 ? total : 1);
        uint32_t at = 0;
        for (int i = 0; i < g_state.nzones; i++)
            if (TAKEN(g_state.zones[i])) {
                memcpy(g_readBuffer + at, g_state.zones[i].data, g_state.zones[i].length);
                at += g_state.zones[i].length;
            }
        *dataPtrOut = g_readBuffer;
        *dataSizeOut = total;
        g_lastError = NoError;
        return 1;
    }
    Zone *zone = FindZone(&g_state, addressDest, idZone);
    if (zone == NULL) { g_lastError = ErrorIdMemoryAreaUnknow; return 0; }
    /* The block stays owned by the library until the next read. */
    free(g_readBuffer);
    g_readBuffer = malloc(zone->length > 0 ? zone->length : 1);
    memcpy(g_readBuffer, zone->data, zone->length);
    *dataPtrOut = g_readBuffer;
    *dataSizeOut = zone->length;
    g_lastError = NoError;
    return 1;
}

static int Impl_WriteBlocData(uint8_t idDongle, const uint8_t *data, uint32_t dataSize, uint16_t idZone,
                  const uint8_t *addressDest, uint32_t timeOutSessionSec)
{
    (void)timeOutSessionSec;
    if (!SessionReady(idDongle)) return 0;
    if (dataSize == 0) { g_lastError = ErrorBufferOverSize; return 0; }
    if (StoreZone(&g_state, addressDest, idZone, data, dataSize) == NULL || !SaveState(&g_state)) {
        g_lastError = ErrorRessourceInavailable;
        return 0;
    }
    g_lastError = NoError;
    return 1;
}

static int Impl_StopCommandInProgress(uint8_t idDongle)
{
    if (!DongleReady(idDongle)) return 0;
    g_lastError = NoError;
    return 1;
}

static int Impl_GetDate(uint8_t idDongle, DateInova *dateInova, uint32_t timeOutSessionSec)
{
    (void)timeOutSessionSec;
    char text[64];
    if (!SessionReady(idDongle)) return 0;
    struct tm tm = Now();
    snprintf(text, sizeof(text), "%02d%02d%04d%02d%02d", tm.tm_mday, tm.tm_mon + 1, tm.tm_year + 1900, tm.tm_hour, tm.tm_min);
    memcpy(dateInova, text, 12);
    g_lastError = NoError;
    return 1;
}

static int Impl_SetDate(uint8_t idDongle, const DateInova *dateInova, uint32_t timeOutSessionSec)
{
    (void)timeOutSessionSec;
    if (!SessionReady(idDongle)) return 0;
    struct tm tm;
    memset(&tm, 0, sizeof(tm));
    tm.tm_mday = Digits(dateInova->Day, 2);
    tm.tm_mon = Digits(dateInova->Month, 2) - 1;
    tm.tm_year = Digits(dateInova->Year, 4) - 1900;
    tm.tm_hour = Digits(dateInova->Hour, 2);
    tm.tm_min = Digits(dateInova->Minute, 2);
    tm.tm_isdst = -1;
    if (tm.tm_mday < 1 || tm.tm_mon < 0 || tm.tm_year < 0 || tm.tm_hour < 0 || tm.tm_min < 0) {
        g_lastError = ErrorSendMessage;
        return 0;
    }
    g_state.dateOffset = (long)(mktime(&tm) - time(NULL));
    if (!SaveState(&g_state)) { g_lastError = ErrorRessourceInavailable; return 0; }
    g_lastError = NoError;
    return 1;
}

static int Impl_SendCommand(uint8_t idDongle, const char *command, uint8_t length, uint32_t timeOutSessionSec)
{
    (void)timeOutSessionSec;
    if (!SessionReady(idDongle)) return 0;
    if (length == 0) { g_lastError = ErrorSendMessage; return 0; }
    snprintf(g_state.lastCommand, sizeof(g_state.lastCommand), "%.*s", (int)length, command);
    g_state.commandCount++;
    ApplyCommand(&g_state, g_state.lastCommand);
    if (!SaveState(&g_state)) { g_lastError = ErrorRessourceInavailable; return 0; }
    g_lastError = NoError;
    return 1;
}

/* Takes the new version from the file name ("...V010203.Dongle" gives 01 02 03, the bytes
   GetVersion reports) and walks the file block by block as the progress status shows. */
static int Impl_UpdateFirmwareDongle(uint8_t idDongle, const char *path, uint8_t length, uint32_t timeOutSessionSec)
{
    (void)timeOutSessionSec;
    char file[256];
    uint8_t version[3];
    if (!DongleReady(idDongle)) return 0;
    snprintf(file, sizeof(file), "%.*s", (int)length, path);
    memset(&g_progress, 0, sizeof(g_progress));
    const char *v = strrchr(file, 'V');
    if (v == NULL) v = strrchr(file, 'v');
    FILE *f = fopen(file, "rb");
    if (v == NULL || strlen(v) < 7 || ParseHex(v + 1, version, 3) != 3 || f == NULL) {
        if (f != NULL) fclose(f);
        g_progress.ErrorCode = ErrorDongleFirmware;
        g_lastError = ErrorDongleFirmware;
        return 0;
    }
    uint8_t block[FIRMWARE_BLOCK_SIZE];
    size_t n;
    g_progress.TotalBlock = 0;
    fseek(f, 0, SEEK_END);
    g_progress.TotalBlock = (uint16_t)((ftell(f) + FIRMWARE_BLOCK_SIZE - 1) / FIRMWARE_BLOCK_SIZE);
    fseek(f, 0, SEEK_SET);
    while ((n = fread(block, 1, sizeof(block), f)) > 0)
        g_progress.CurrentBlock++;
    fclose(f);
    if (g_progress.TotalBlock == 0) {
        g_progress.ErrorCode = ErrorDongleFirmware;
        g_lastError = ErrorDongleFirmware;
        return 0;
    }
    memcpy(g_state.firmware, version, 3);
    g_progress.FirmwareState = FIRMWARE_STATE_DEVICE_RESET;
    if (!SaveState(&g_state)) { g_lastError = ErrorRessourceInavailable; return 0; }
    g_lastError = NoError;
    return 1;
}

/* The program calls the library from several threads (loads, dongle detection): one lock serialises the exports. */
#include <pthread.h>
static pthread_mutex_t g_lock = PTHREAD_MUTEX_INITIALIZER;
int GetMediaCom(MediaInfo *a, uint8_t b) { pthread_mutex_lock(&g_lock); int r = Impl_GetMediaCom(a,b); pthread_mutex_unlock(&g_lock); return r; }
int GetDevicesInfo(uint8_t a, DeviceInfo *b, uint8_t c, uint32_t d) { pthread_mutex_lock(&g_lock); int r = Impl_GetDevicesInfo(a,b,c,d); pthread_mutex_unlock(&g_lock); return r; }
int OpenSession(uint8_t a, const CodesAccess *b, const uint8_t *c, ReponseAccessTelegestion *d, uint32_t e) { pthread_mutex_lock(&g_lock); int r = Impl_OpenSession(a,b,c,d,e); pthread_mutex_unlock(&g_lock); return r; }
int GetLastError(uint8_t a) { pthread_mutex_lock(&g_lock); int r = Impl_GetLastError(a); pthread_mutex_unlock(&g_lock); return r; }
int CloseSession(uint8_t a) { pthread_mutex_lock(&g_lock); int r = Impl_CloseSession(a); pthread_mutex_unlock(&g_lock); return r; }
int GetVersion(uint8_t a, ReponseVersionLogiciel *b, uint32_t c) { pthread_mutex_lock(&g_lock); int r = Impl_GetVersion(a,b,c); pthread_mutex_unlock(&g_lock); return r; }
ReponseProgressStatus LaunchProgressStatus(uint8_t a, ReponseProgressStatus *b) { pthread_mutex_lock(&g_lock); ReponseProgressStatus r = Impl_LaunchProgressStatus(a,b); pthread_mutex_unlock(&g_lock); return r; }
int ReadBlocData(uint8_t a, uint8_t **b, uint32_t *c, uint16_t d, const uint8_t *e, uint32_t f) { pthread_mutex_lock(&g_lock); int r = Impl_ReadBlocData(a,b,c,d,e,f); pthread_mutex_unlock(&g_lock); return r; }
int WriteBlocData(uint8_t a, const uint8_t *b, uint32_t c, uint16_t d, const uint8_t *e, uint32_t f) { pthread_mutex_lock(&g_lock); int r = Impl_WriteBlocData(a,b,c,d,e,f); pthread_mutex_unlock(&g_lock); return r; }
int StopCommandInProgress(uint8_t a) { pthread_mutex_lock(&g_lock); int r = Impl_StopCommandInProgress(a); pthread_mutex_unlock(&g_lock); return r; }
int GetDate(uint8_t a, DateInova *b, uint32_t c) { pthread_mutex_lock(&g_lock); int r = Impl_GetDate(a,b,c); pthread_mutex_unlock(&g_lock); return r; }
int SetDate(uint8_t a, const DateInova *b, uint32_t c) { pthread_mutex_lock(&g_lock); int r = Impl_SetDate(a,b,c); pthread_mutex_unlock(&g_lock); return r; }
int SendCommand(uint8_t a, const char *b, uint8_t c, uint32_t d) { pthread_mutex_lock(&g_lock); int r = Impl_SendCommand(a,b,c,d); pthread_mutex_unlock(&g_lock); return r; }
int UpdateFirmwareDongle(uint8_t a, const char *b, uint8_t c, uint32_t d) { pthread_mutex_lock(&g_lock); int r = Impl_UpdateFirmwareDongle(a,b,c,d); pthread_mutex_unlock(&g_lock); return r; }

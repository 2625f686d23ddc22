/* A stand-in for the Windows ODBC driver manager's default-data-source rule, which unixODBC lacks.
 * When a connection string names no DSN, DRIVER or FILEDSN, Windows connects through the DEFAULT
 * data source; unixODBC refuses it (IM002). This library exports SQLDriverConnectW: for such a
 * string it puts "DRIVER={<Driver of the DEFAULT data source>};" in front, with the UID and PWD
 * that data source holds (FreeTDS reads no "User Id"), and hands the call on to unixODBC's own. Every other ODBC call is unixODBC's (the library is linked with -lodbc).
 * Mono loads it in place of libodbc.so.2 through a dllmap in MONO_CONFIG (see stubs/env.sh). */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sql.h>
#include <sqlext.h>
#include <odbcinst.h>

typedef SQLRETURN (*driver_connect_w)(SQLHDBC, SQLHWND, SQLWCHAR *, SQLSMALLINT, SQLWCHAR *, SQLSMALLINT, SQLSMALLINT *, SQLUSMALLINT);

/* 1 when the string has a key (at its start or after a ';') equal to name. */
static int names_key(const char *s, const char *name)
{
    size_t n = strlen(name);
    for (const char *p = s; *p; p++) {
        if (p != s && p[-1] != ';') continue;
        while (*p == ' ') p++;
        if (strncasecmp(p, name, n) == 0) {
            const char *q = p + n;
            while (*q == ' ') q++;
            if (*q == '=') return 1;
        }
    }
    return 0;
}

SQLRETURN SQLDriverConnectW(SQLHDBC hdbc, SQLHWND hwnd, SQLWCHAR *in, SQLSMALLINT in_length, SQLWCHAR *out,
                            SQLSMALLINT out_max, SQLSMALLINT *out_length, SQLUSMALLINT completion)
{
    driver_connect_w next = (driver_connect_w)dlsym(RTLD_NEXT, "SQLDriverConnectW");
    size_t length = 0;
    if (in_length == SQL_NTS) while (in[length]) length++;
    else length = (size_t)in_length;

    char *narrow = malloc(length + 1);
    for (size_t i = 0; i < length; i++) narrow[i] = in[i] < 128 ? (char)in[i] : '?';
    narrow[length] = 0;
    int named = names_key(narrow, "DSN") || names_key(narrow, "DRIVER") || names_key(narrow, "FILEDSN");
    free(narrow);

    char driver[1024] = "";
    if (named || SQLGetPrivateProfileString("DEFAULT", "Driver", "", driver, sizeof driver, "ODBC.INI") <= 0 || !driver[0])
        return next(hdbc, hwnd, in, in_length, out, out_max, out_length, completion);

    char prefix[4096], uid[1024] = "", pwd[1024] = "";
    SQLGetPrivateProfileString("DEFAULT", "UID", "", uid, sizeof uid, "ODBC.INI");
    SQLGetPrivateProfileString("DEFAULT", "PWD", "", pwd, sizeof pwd, "ODBC.INI");
    size_t prefix_length = (size_t)snprintf(prefix, sizeof prefix, "DRIVER={%s};%s%s%s%s%s%s", driver,
        uid[0] ? "UID=" : "", uid, uid[0] ? ";" : "", pwd[0] ? "PWD=" : "", pwd, pwd[0] ? ";" : "");
    SQLWCHAR *joined = malloc((prefix_length + length + 1) * sizeof(SQLWCHAR));
    for (size_t i = 0; i < prefix_length; i++) joined[i] = (unsigned char)prefix[i];
    memcpy(joined + prefix_length, in, length * sizeof(SQLWCHAR));
    joined[prefix_length + length] = 0;
    SQLRETURN result = next(hdbc, hwnd, joined, SQL_NTS, out, out_max, out_length, completion);
    free(joined);
    return result;
}

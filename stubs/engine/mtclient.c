/*
 * Engine stand-in (stubs/engine): the engine's client library "mtclient.dll", as 008 TorraTra
 * declares it (mVeltalin's ISAM calls, ctmon's server monitor, ctsa's security administration,
 * Converters). Built as libmtclient.so. It holds no file, record, user, group or server: see
 * standin.h for what every function answers. The record and key reads (first, last, next,
 * previous, equal, greater, less, set) and the searches answer INOT_ERR; the reads by position and
 * the re-reads succeed and leave the record buffer as it is; a file's IFIL and DODA come back as
 * one zeroed structure (no index, no field); buffers without a given length (USERLIST, SYSCFG,
 * IOPERFORMANCEX) are left as the caller gave them. The security administration (SA_USERS,
 * SA_GROUP, SA_FILES) lists, shows and finds no user, group or file security (INOT_ERR); its adds,
 * changes and removals succeed and keep nothing.
 */
#include "standin.h"

/* the structures passed by pointer, with the sizes 008 gives them */
typedef struct { char data[0x38]; } ifil;
typedef struct { char data[0x610]; } wfils;
typedef struct { char data[0x518]; } trebuf;
typedef struct { char data[0x40]; } xCREblk;
typedef struct { char data[48]; } DATOBJ;
typedef struct { char data[0x1e8]; } ctinit;
typedef struct { char data[0x106]; } ctfilinfo;
typedef struct { char data[0x38]; } ctlokinfo;
typedef struct { char data[40]; } ctusrinfo;
typedef struct { char data[0x40]; } ctvfyfil;
typedef struct { char data[0x20]; } ctvfyidxin;
typedef struct { char data[0x54]; } ctvfyidxout;
typedef struct { char data[0x90]; } usrprf;
typedef struct { char data[0xb0]; } _saGRPI;
typedef struct { char data[0x1f8]; } _saUSRI;
typedef struct { char data[0x1a0]; } saFILINFO;
typedef struct { int16_t dec_num; uint8_t dec_digits[17]; } tagCTNUMBER;

/* ctmon.FIND_FILE: the wildcard search's closing call */
#define FIND_CLOSE	4

/* the ctsa actions that look a user, group or file up: FIRST, NEXT and SHOW find nothing */
#define SA_FINDS(action)	((action) == 3 || (action) == 4 || (action) == 5)

int16_t ADDREC(int16_t datno, void *recptr) { return OK; }
int16_t ADDVREC(int16_t datno, void *recptr, int32_t varlen) { return OK; }
int16_t AVLFILNUM(int16_t numfils) { return OK; }
int16_t CHGSET(int16_t setnum) { return OK; }
int16_t CLIFIL(ifil *ifilPtr) { return OK; }
int16_t CLISAM(void) { return OK; }
int16_t CLRFIL(int16_t filno) { return OK; }
int16_t CLSFIL(int16_t filno, int16_t filmod) { return OK; }
int16_t CMPIFIL(ifil *ifilptr) { return OK; }
int16_t CMPIFILX(ifil *ifilptr, const char *dataextn, const char *indxextn, int32_t permmask,
	const char *groupid, const char *fileword)
{
	return OK;
}
int16_t CMPIFILX8(ifil *ifilptr, const char *dataextn, const char *indxextn, int32_t permmask,
	const char *groupid, const char *fileword, xCREblk *pxcreblk)
{
	return OK;
}
int16_t CREIFIL(ifil *ifilPtr) { return OK; }
int16_t CREIFILX(ifil *ifilPtr, const char *dataextn, const char *indxextn, int32_t permmask,
	const char *groupid, const char *fileword)
{
	return OK;
}
int16_t CREIFILX8(ifil *ifilPtr, const char *dataextn, const char *indxextn, int32_t permmask,
	const char *groupid, const char *fileword, xCREblk *pxcreblk)
{
	return OK;
}
char *ct_inet_ntop(int32_t family, void *addptr, char *strptr, int32_t *len)
{
	if (strptr && len && *len > 0) strptr[0] = 0;
	return strptr;
}
int16_t ctdbCurrencyToString(int64_t Number, char *pStr, int32_t size)
{
	if (pStr && size > 0) pStr[0] = 0;
	return OK;
}
int16_t ctdbDateTimeToString(double times, int32_t datetype, int32_t timetype, char *pStr, int32_t size)
{
	if (pStr && size > 0) pStr[0] = 0;
	return OK;
}
int16_t ctdbDateToString(uint32_t date, int32_t datetype, char *pStr, int32_t size)
{
	if (pStr && size > 0) pStr[0] = 0;
	return OK;
}
int16_t ctdbMoneyToString(int32_t Number, char *pStr, int32_t size)
{
	if (pStr && size > 0) pStr[0] = 0;
	return OK;
}
int16_t ctdbNumberToString(tagCTNUMBER *pNumber, char *pStr, int32_t size)
{
	if (pStr && size > 0) pStr[0] = 0;
	return OK;
}
int16_t ctdbStringToCurrency(const char *Value, int64_t *Number) { if (Number) *Number = 0; return OK; }
int16_t ctdbStringToDate(const char *Value, int32_t datetype, uint32_t *date)
{
	if (date) *date = 0;
	return OK;
}
int16_t ctdbStringToDateTime(const char *Value, double *datetime, int32_t datetype, int32_t timetype)
{
	if (datetime) *datetime = 0;
	return OK;
}
int16_t ctdbStringToMoney(const char *Value, int32_t *Number) { if (Number) *Number = 0; return OK; }
int16_t ctdbStringToNumber(const char *Value, tagCTNUMBER *pNumber)
{
	if (pNumber) memset(pNumber, 0, sizeof *pNumber);
	return OK;
}
int16_t ctdbStringToTime(const char *Value, int32_t datetype, uint32_t *time)
{
	if (time) *time = 0;
	return OK;
}
int16_t ctdbTimeToString(uint32_t time, int32_t timetype, char *pStr, int32_t size)
{
	if (pStr && size > 0) pStr[0] = 0;
	return OK;
}
uint32_t ctelmexc81(trebuf *buffer, int32_t elm, int32_t *phwt, uint32_t *ptran)
{
	if (phwt) *phwt = 0;
	if (ptran) *ptran = 0;
	return OK;
}
int32_t ctFILBLK(const char *filnam, int32_t filmod) { return OK; }
int32_t ctFILWCD(char *infilnam, int32_t opcode, char *outfilnam, int32_t *poutfillen)
{
	if (outfilnam && poutfillen && *poutfillen > 0) outfilnam[0] = 0;
	return opcode == FIND_CLOSE ? OK : INOT_ERR;
}
int32_t ctGetFileLocks(char *FileName, int32_t options, ctlokinfo *pFileLockInfo, int32_t *pNbrLocks)
{
	if (pNbrLocks) *pNbrLocks = 0;
	return OK;
}
int32_t ctGetFileUsers(char *FileName, ctusrinfo *pFileUserInfo, int32_t *pNbrUsers)
{
	if (pNbrUsers) *pNbrUsers = 0;
	return OK;
}
int32_t ctGETHGH(void) { return OK; }
int16_t ctGetIsamErrorCode(void) { return OK; }
int16_t ctGetIsamFileNbr(void) { return OK; }
trebuf *ctgetnod81(int32_t lokind, int32_t hw, int32_t node, wfils *knum) { return zeroed(); }
int32_t ctGetOpenFiles(int16_t ConnectionNumber, ctfilinfo *pFileInfo, int32_t *pNbrFiles)
{
	if (pNbrFiles) *pNbrFiles = 0;
	return OK;
}
uint32_t ctGetRebuildMemory(void) { return OK; }
int16_t ctGetSystemErrorCode(void) { return OK; }
int16_t ctGetUserErrorCode(void) { return OK; }
int16_t CTHIST(int16_t filno, void *target, void *bufptr, int32_t recbyt, int32_t bufsiz, uint16_t mode)
{
	return INOT_ERR;
}
int16_t ctklusr(int16_t task, char *uid) { return OK; }
int32_t ctQUIET(char *tp, int32_t timeoutSec, int32_t action) { return OK; }
int32_t ctReplAgentOp(int32_t opcd, char *ibuf, int32_t ilen, char *obuf, int32_t *polen)
{
	if (polen) *polen = 0;
	return OK;
}
int16_t CTSBLDX(const char *filnam, const char *fileword) { return OK; }
int16_t ctSetCommProtocolOption(int16_t option, const char *Text) { return OK; }
void ctSetCtTempDirName(const char *path) { }
int16_t ctSETENCRYPT(const char *mod, char *key, int32_t keylen) { return OK; }
int32_t ctSETHGH(int32_t highword) { return OK; }
void ctSetRebuildMemory(uint32_t value) { }
int32_t ctSNAPSHOT(int32_t opcode, char *rqstdesc, void *snapbufr, int32_t buflen)
{
	if (snapbufr && buflen > 0) memset(snapbufr, 0, buflen);
	return OK;
}
int32_t CTSQLCTL(char *Ctlbuf, int32_t CtlbufSize, char *Inbuf, int32_t InbufSize, char *Outbuf,
	int32_t OutbufSize)
{
	if (Outbuf && OutbufSize > 0) memset(Outbuf, 0, OutbufSize);
	return OK;
}
int32_t CTSRVCTL(char *ctlbufptr, int32_t ctlbufsiz, char *inbufptr, int32_t inbufsiz,
	char *outbufptr, int32_t outbufsiz)
{
	if (outbufptr && outbufsiz > 0) memset(outbufptr, 0, outbufsiz);
	return OK;
}
int32_t ctSysQueueClose(int32_t queue) { return OK; }
int32_t ctSysQueueCount(int32_t queue) { return OK; }
int32_t ctSysQueueLIFOWrite(int32_t queue, void *message, int32_t msglen) { return OK; }
int32_t ctSysQueueMlen(int32_t queue, int32_t timeout) { return OK; }
int32_t ctSysQueueOpen(const char *qname, int32_t qmode) { return next_number(); }
int32_t ctSysQueueRead(int32_t queue, void *buffer, int32_t buflen, int32_t timeout) { return OK; }
int32_t ctSysQueueWrite(int32_t queue, void *message, int32_t msglen) { return OK; }
int16_t cttestfunc(void) { return OK; }
int32_t ctThrdAttach(void) { return OK; }
int32_t ctThrdDetach(void) { return OK; }
void *ctThrdGet(void) { return zeroed(); }
int32_t ctThrdInit(int32_t NumThreads, int32_t Mode, ctinit *cfg) { return OK; }
int32_t ctThrdTerm(void) { return OK; }
int32_t CTUSER(const char *command, char *bufptr, int32_t bufsiz)
{
	if (bufptr && bufsiz > 0) bufptr[0] = 0;
	return OK;
}
int16_t ctVERIFY(int16_t keyno, int32_t *pcnt) { if (pcnt) *pcnt = 0; return OK; }
int32_t ctVerifyFile(ctvfyfil *pvfyfil) { return OK; }
int32_t ctVERIFYidx(int16_t keyno, ctvfyidxin *pvfyin, ctvfyidxout *pvfyout)
{
	if (pvfyout) memset(pvfyout, 0, sizeof *pvfyout);
	return OK;
}
int32_t DATENT(int16_t filno) { return OK; }
int16_t DELFIL(int16_t datno) { return OK; }
int16_t DELIFIL(ifil *ifilptr) { return OK; }
int16_t DELREC(int16_t datno) { return OK; }
int16_t DELRFIL(int16_t datno) { return OK; }
int16_t DELVREC(int16_t datno) { return OK; }
int32_t drnpnt81(int32_t *phw, trebuf *buffer, int32_t elm) { return OK; }
int16_t EQLREC(int16_t keyno, void *target, void *recptr) { return INOT_ERR; }
int16_t EQLVREC(int16_t keyno, void *target, void *recptr, int32_t *plen) { return INOT_ERR; }
int32_t fndkey(wfils *knum, char *target, char stratg, char *idxval) { return OK; }
int32_t FRCKEY(int16_t keyno, void *idxval, int16_t percnt) { return OK; }
int16_t FRESET(void) { return OK; }
int16_t FRSREC(int16_t filno, void *recptr) { return INOT_ERR; }
int16_t FRSSET(int16_t keyno, void *target, void *recptr, int16_t siglen) { return INOT_ERR; }
int16_t FRSVREC(int16_t filno, void *recptr, int32_t *plen) { return INOT_ERR; }
int16_t FRSVSET(int16_t keyno, void *target, void *recptr, int16_t siglen, int32_t *plen) { return INOT_ERR; }
void *GETCTREE(const char *regid) { return zeroed(); }
void *GETCURK(int16_t keyno, void *idxval, int32_t *plen) { if (plen) *plen = 0; return NULL; }
int32_t GETCURP(int16_t datno) { return OK; }
int32_t GETDODA(int16_t datno, int32_t bufsiz, void *bufptr, int16_t mode)
{
	if (bufptr && bufsiz >= (int32_t)sizeof(DATOBJ)) memset(bufptr, 0, sizeof(DATOBJ));
	return sizeof(DATOBJ);
}
int64_t GETFIL(int16_t filno, int16_t mode) { return OK; }
int32_t GETIFIL(int16_t datno, int32_t buflen, void *bufptr)
{
	if (bufptr && buflen >= (int32_t)sizeof(ifil)) memset(bufptr, 0, sizeof(ifil));
	return sizeof(ifil);
}
int16_t GETMNAME(int16_t filno, void *nambuf, int32_t buflen, int16_t memberNo)
{
	if (nambuf && buflen > 0) *(char *)nambuf = 0;
	return OK;
}
int16_t GETNAM(int16_t filno, void *nambuf, int32_t buflen, int16_t mode)
{
	if (nambuf && buflen > 0) *(char *)nambuf = 0;
	return OK;
}
int32_t GETRES(int16_t datno, void *resptr, void *bufptr, int32_t bufsiz, int16_t resmode) { return OK; }
int32_t GetServerInfoXtd(void *buffer, int32_t bufsiz, uint16_t port, int32_t sec)
{
	if (buffer && bufsiz > 0) memset(buffer, 0, bufsiz);
	return OK;
}
int32_t GETVLEN(int16_t datno) { return OK; }
int32_t GETXCREBLK(int16_t filno, xCREblk *pxcreblk)
{
	if (pxcreblk) memset(pxcreblk, 0, sizeof *pxcreblk);
	return OK;
}
int16_t GTEREC(int16_t keyno, void *target, void *recptr) { return INOT_ERR; }
int16_t GTEVREC(int16_t keyno, void *target, void *recptr, int32_t *plen) { return INOT_ERR; }
int16_t ictio(int32_t op_code, wfils *ctnum, int32_t recbyt, void *bufadr, int32_t iosize, int32_t *pretsiz)
{
	if (pretsiz) *pretsiz = 0;
	return OK;
}
int32_t IDXENT(int16_t filno) { return OK; }
int16_t INTISAM(int16_t bufs, int16_t fils, int16_t sect) { return OK; }
int16_t INTISAMX(int16_t bufs, int16_t fils, int16_t sect, int16_t dbufs, int16_t userprof,
	const char *userid, const char *userword, const char *servname)
{
	return OK;
}
int16_t IOPERFORMANCEX(void *data) { return OK; }
int16_t LKISAM(int16_t lokmod) { return OK; }
int16_t LOKREC(int16_t datno, int16_t lokmod, int32_t recbyt) { return OK; }
int16_t LSTREC(int16_t filno, void *recptr) { return INOT_ERR; }
int16_t LSTSET(int16_t keyno, void *target, void *recptr, int16_t siglen) { return INOT_ERR; }
int16_t LSTVREC(int16_t filno, void *recptr, int32_t *plen) { return INOT_ERR; }
int16_t LSTVSET(int16_t keyno, void *target, void *recptr, int16_t siglen, int32_t *plen) { return INOT_ERR; }
int16_t LTEREC(int16_t keyno, void *target, void *recptr) { return INOT_ERR; }
int16_t LTEVREC(int16_t keyno, void *target, void *recptr, int32_t *plen) { return INOT_ERR; }
int16_t MIDSET(int16_t keyno, void *recptr, int16_t siglen) { return INOT_ERR; }
int16_t MIDVSET(int16_t keyno, void *recptr, int16_t siglen, int32_t *plen) { return INOT_ERR; }
int32_t nodpnt81(int32_t *phw, trebuf *buffer, int32_t elm) { return OK; }
int16_t NXTREC(int16_t filno, void *recptr) { return INOT_ERR; }
int16_t NXTSET(int16_t keyno, void *recptr) { return INOT_ERR; }
int16_t NXTVREC(int16_t filno, void *recptr, int32_t *plen) { return INOT_ERR; }
int16_t NXTVSET(int16_t keyno, void *recptr, int32_t *plen) { return INOT_ERR; }
int16_t OPNFIL(int16_t filno, const char *filnam, int16_t filmod) { return OK; }
int16_t OPNIFIL(ifil *ifilptr) { return OK; }
int16_t OPNIFILX(ifil *ifilptr, const char *dataextn, const char *indxextn, const char *fileword)
{
	return OK;
}
int16_t OPNRFIL(int16_t filno, const char *filnam, int16_t filmod) { return OK; }
int16_t OPNRFILX(int16_t filno, const char *filnam, int16_t filmod, const char *fileword) { return OK; }
int32_t ORDKEY(int16_t keyno, void *target, int32_t offset, void *idxval) { return OK; }
int16_t PRMIIDX(ifil *ifilptr) { return OK; }
int16_t PRMIIDX8(ifil *ifilptr, xCREblk *pxcreblk) { return OK; }
int16_t PRVREC(int16_t filno, void *recptr) { return INOT_ERR; }
int16_t PRVSET(int16_t keyno, void *recptr) { return INOT_ERR; }
int16_t PRVVREC(int16_t filno, void *recptr, int32_t *plen) { return INOT_ERR; }
int16_t PRVVSET(int16_t keyno, void *recptr, int32_t *plen) { return INOT_ERR; }
int16_t PUTDODA(int16_t filno, DATOBJ *doda, uint16_t numfld) { return OK; }
int16_t PUTHDR(int16_t filno, int32_t hdrval, int16_t mode) { return OK; }
int16_t PUTIFIL(ifil *ifilptr) { return OK; }
int16_t PUTIFILX8(ifil *ifilptr, const char *dataextn, const char *indxextn, const char *fileword,
	xCREblk *pxcreblk)
{
	return OK;
}
int16_t RBLIFIL(ifil *ifilptr) { return OK; }
int16_t RBLIFILX(ifil *ifilptr, const char *dataextn, const char *indxextn, int32_t permmask,
	const char *groupid, const char *fileword)
{
	return OK;
}
int16_t RBLIFILX8(ifil *ifilptr, const char *dataextn, const char *indxextn, int32_t permmask,
	const char *groupid, const char *fileword, xCREblk *pxcreblk)
{
	return OK;
}
int16_t REDIREC(int16_t datno, int32_t recbyt, void *recptr) { return OK; }
int16_t REDIVREC(int16_t datno, int32_t recbyt, void *recptr, int32_t *plen)
{
	if (plen) *plen = 0;
	return OK;
}
int16_t REDVREC(int16_t filno, void *recptr, int32_t plen) { return OK; }
int16_t REGCTREE(const char *regid) { return OK; }
void revbyt(char *tp, int32_t len) { }
void revlng(char *tp, int32_t len) { }
void revobj(char *tp, int32_t len) { }
int16_t RRDREC(int16_t filno, void *recptr) { return OK; }
int16_t RWTPREC(int16_t filno, void *recptr, int32_t plen) { return OK; }
int16_t RWTREC(int16_t filno, void *recptr) { return OK; }
int16_t RWTVREC(int16_t filno, void *recptr, int32_t plen) { return OK; }
int32_t SA_ERROR(void) { return OK; }
int32_t SA_FILES(int16_t action, saFILINFO *filinfo) { return SA_FINDS(action) ? INOT_ERR : OK; }
int32_t SA_GROUP(int16_t action, _saGRPI *grpinfo) { return SA_FINDS(action) ? INOT_ERR : OK; }
int32_t SA_LOGOF(void) { return OK; }
int32_t SA_LOGON(char *uid, char *pwd, char *fpwd, char *server) { return OK; }
int32_t SA_USERS(int16_t action, _saUSRI *usrinfo) { return SA_FINDS(action) ? INOT_ERR : OK; }
int16_t SETCBRBL(void *funcptr, uint16_t step) { return OK; }
int16_t SETCURI(int16_t datno, int32_t recbyt, void *recptr, int32_t datlen) { return OK; }
int16_t SETLOGPATH(const char *path, int32_t mode) { return OK; }
void SETNODE(char *tp) { }
int16_t STPSRVX(char *admnuser, char *userword, char *servname, int16_t delay) { return OK; }
int16_t STPUSR(void) { return OK; }
int16_t SWTCTREE(const char *regid) { return OK; }
int16_t SYSCFG(void *buffer) { return OK; }
int16_t SYSMON(int16_t mode, int32_t timeout, char *buffer, int32_t buflen)
{
	if (buffer && buflen > 0) memset(buffer, 0, buflen);
	return OK;
}
char *TFRMKEY(int16_t keyno, void *target) { return zeroed(); }
int16_t TMPIIDXX(ifil *ifilPtr, int32_t permmask, const char *groupid, const char *fileword) { return OK; }
int16_t TMPIIDXX8(ifil *ifilPtr, int32_t permmask, const char *groupid, const char *fileword,
	xCREblk *pxcreblk)
{
	return OK;
}
int16_t TRANABT(void) { return OK; }
int32_t TRANBEG(int16_t mode) { return next_number(); }
int16_t TRANEND(int16_t mode) { return OK; }
wfils *tstfnm(int16_t sysno, int32_t sOWNR) { return zeroed(); }
wfils *tstifnm(int16_t filno) { return zeroed(); }
int16_t UNRCTREE(const char *regid) { return OK; }
int16_t UPDCURI(int16_t datno, int16_t mode) { return OK; }
int16_t USERINFO(int16_t task, usrprf *data) { if (data) memset(data, 0, sizeof *data); return OK; }
int16_t USERLIST(int16_t *data) { return OK; }
char *valpnt(trebuf *buffer, int32_t elm) { return zeroed(); }
char *WCHCTREE(void) { return (char *)empty; }

/*
 * Engine stand-in (stubs/engine): the engine's table library, "ctreedbs.dll" and "veltalinDB.dll"
 * as 012 TorraTra.VeltalinDb's ctdb declares it (ctdb.cs and ctdb.ApiAToG.cs; where both declare a
 * function, ctdb.ApiAToG.cs's form is the one here, and a function that two overloads call answers for
 * both). Built as libctreedbs.so and libveltalinDB.so from this one file. Sessions, databases,
 * tables, records, fields, indexes, segments and resources are distinct handles that hold no data,
 * only their own state: a session is active from its logon to its logout, a database from its
 * connect to its disconnect, a table from its open or attach to its close or detach, a transaction from its begin to
 * its commit or abort. See standin.h for what every other function answers. The first/last/next/previous/find calls answer
 * INOT_ERR (NOT_FND), the next batch answers BATCHEOF, a field or index looked up by name answers
 * -1; the values handed back through out parameters and the conversions' results are zeroed; the
 * out parameters that are the caller's input are left as they are.
 */
#include "standin.h"

/* CTDBuilderStructures.cs and Structures.cs */
typedef struct { int16_t dec_num; uint8_t dec_digits[17]; } CTNUMBER;
typedef struct { int32_t size; void *data; int32_t allocated; } ctdbBLOB;
typedef struct { const char *server, *database, *user, *password, *file, *table; } CTSQLIMP_OPTS;

/* LIB_TYPE: what the stand-in provides, a client library with the administration calls */
#define LIB_CLIENT	4
#define LIB_SADMIN	256

/* the one thing a handle holds: its own state, as the calls made on it through the stand-in left it
 * (a session logged on, a database connected, a table opened, a transaction begun) */
typedef struct { int32_t active, trans; } STATE;
static int32_t set_active(void *Handle, int32_t active)
{
	if (Handle) ((STATE *)Handle)->active = active;
	return OK;
}
static int32_t set_trans(void *Handle, int32_t trans)
{
	if (Handle) ((STATE *)Handle)->trans = trans;
	return OK;
}
static int32_t is_active(void *Handle) { return Handle && ((STATE *)Handle)->active; }

void *_ctdb_alloc(int32_t size, int32_t count) { return calloc(count > 0 ? count : 1, size > 0 ? size : 1); }
int32_t ctdbAbort(void *Session) { return set_trans(Session, 0); }
int32_t ctdbAcquireSessionId(void) { return next_number(); }
int32_t ctdbAddDatabase(void *Session, const char *Name, const char *Path) { return OK; }
void *ctdbAddField(void *Table, const char *Name, int32_t Type, int32_t Length) { return new_handle(); }
void *ctdbAddFTI(void *Table, const char *Name) { return new_handle(); }
int32_t ctdbAddFTIField(void *Handle, void *FieldHandle, int32_t mode) { return OK; }
void *ctdbAddIndex(void *Table, const char *Name, int32_t KeyType, int32_t AllowDuplicates, int32_t NullFlag)
{
	return new_handle();
}
int32_t ctdbAddMRTTable(void *Database, const char *Name, const char *ParentName, uint32_t Info)
{
	return OK;
}
int32_t ctdbAddResource(void *resource, void *data, int32_t len) { return OK; }
void *ctdbAddSegment(void *Index, void *FieldHandle, int32_t SegMode) { return new_handle(); }
void *ctdbAddSegmentByName(void *Table, int32_t IndexNbr, const char *FieldName, int32_t SegMode)
{
	return new_handle();
}
void *ctdbAddSegmentByNbr(void *Table, int32_t IndexNbr, int32_t FieldName, int32_t SegMode)
{
	return new_handle();
}
void *ctdbAddSegmentEx(void *Index, int32_t Offset, int32_t Length, int32_t SegMode) { return new_handle(); }
int32_t ctdbAddTable(void *Database, const char *Name, const char *Path) { return OK; }
int32_t ctdbAddTableXtd(void *Database, const char *Name, const char *PhysicName, const char *Path)
{
	return OK;
}
void *ctdbAllocDatabase(void *Session) { return new_handle(); }
void *ctdbAllocFTIDict(void *Handle) { return new_handle(); }
void *ctdbAllocRecord(void *Table) { return new_handle(); }
void *ctdbAllocResource(void *Table, uint32_t Type, uint32_t Number, const char *Name)
{
	return new_handle();
}
void *ctdbAllocSession(int32_t Type) { return new_handle(); }
void *ctdbAllocTable(void *Database) { return new_handle(); }
int32_t ctdbAlterTable(void *Table, int32_t Action) { return OK; }
int32_t ctdbAttachSession(void *Handle, void *Session, int32_t mode, int32_t isTransactionActive)
{
	return OK;
}
int32_t ctdbAttachTable(void *Table, int32_t Datno) { return set_active(Table, 1); }
int32_t ctdbBatchLoaded(void *Record) { return OK; }
int32_t ctdbBatchLocked(void *Record) { return OK; }
int32_t ctdbBatchMode(void *Record) { return OK; }
int32_t ctdbBatchTotal(void *Record) { return OK; }
int32_t ctdbBegin(void *Session) { return set_trans(Session, 1); }
int32_t ctdbBigIntToCurrency(int64_t Bigint, int64_t *Currency) { if (Currency) *Currency = 0; return OK; }
int32_t ctdbBigIntToFloat(int64_t Bigint, double *Float) { if (Float) *Float = 0; return OK; }
int32_t ctdbBigIntToLong(int64_t Bigint, int32_t *Long) { if (Long) *Long = 0; return OK; }
int32_t ctdbBigIntToNumber(int64_t Bigint, CTNUMBER *Number)
{
	if (Number) memset(Number, 0, sizeof *Number);
	return OK;
}
int32_t ctdbBigIntToString(int64_t Bigint, char *Buffer, int32_t BufferSize)
{
	if (Buffer && BufferSize > 0) Buffer[0] = 0;
	return OK;
}
int32_t ctdbBlobClear(ctdbBLOB *pBlob) { if (pBlob) memset(pBlob, 0, sizeof *pBlob); return OK; }
int32_t ctdbBlobCmp(ctdbBLOB *pBlob1, ctdbBLOB *pBlob2) { return OK; }
void ctdbBlobFree(ctdbBLOB pBlob) { }
void *ctdbBlobGetData(ctdbBLOB *pBlob) { return NULL; }
int32_t ctdbBlobSet(ctdbBLOB *Blob, void *data, int32_t size) { return OK; }
int32_t ctdbBuildTargetKey(void *Record, int32_t FindMode, void *Target, int32_t *TargetLen)
{
	if (TargetLen) *TargetLen = 0;
	return OK;
}
int32_t ctdbClearAllCallback(void *Handle) { return OK; }
int32_t ctdbClearAllFieldDefaultValue(void *Table) { return OK; }
int32_t ctdbClearCallback(void *Handle, int32_t type) { return OK; }
void ctdbClearError(void *Handle) { }
int32_t ctdbClearField(void *Record, int32_t FieldNbr) { return OK; }
int32_t ctdbClearFieldDefaultValue(void *Field) { return OK; }
int32_t ctdbClearPathPrefix(void *Handle) { return OK; }
int32_t ctdbClearRecord(void *Record) { return OK; }
int32_t ctdbClearSavePoint(void *Handle) { return OK; }
int32_t ctdbCloneTable(void *TargetTable, const char *TableName, void *Handle) { return OK; }
int32_t ctdbCloseAll(void *Database) { return OK; }
int32_t ctdbCloseTable(void *Table) { return set_active(Table, 0); }
int32_t ctdbCndxCompile(void *Record, const char *Expression) { return OK; }
int32_t ctdbCndxEval(void *Record) { return OK; }
int32_t ctdbCndxFree(void *Record) { return OK; }
char *ctdbCndxGetExpression(void *Record) { return (char *)empty; }
int32_t ctdbCommit(void *Session) { return set_trans(Session, 0); }
int32_t ctdbCompareRecords(void *Record1, void *Record2) { return OK; }
int32_t ctdbConnect(void *Database, const char *Name) { return set_active(Database, 1); }
int32_t ctdbCopyRecordBuffer(void *Source, void *Dest) { return OK; }
int32_t ctdbCreateDatabase(void *Session, const char *Name, const char *Path) { return OK; }
int32_t ctdbCreateMRTTable(void *Table, const char *Name, const char *ParentName,
	int32_t CreateMode, const char *Filter)
{
	return OK;
}
int32_t ctdbCreateSession(void *Session, const char *DbEngine, const char *UserId, const char *Password)
{
	return OK;
}
int32_t ctdbCreateTable(void *Table, const char *Name, int32_t CreateMode) { return OK; }
int64_t ctdbCurrencyAbs(int64_t Currency) { return OK; }
int32_t ctdbCurrencyAdd(int64_t Left, int64_t Right, int64_t *Result) { if (Result) *Result = 0; return OK; }
int32_t ctdbCurrencyCmp(int64_t Left, int64_t Right) { return OK; }
int32_t ctdbCurrencyDiv(int64_t Left, int64_t Right, int64_t *Result) { if (Result) *Result = 0; return OK; }
int32_t ctdbCurrencyMul(int64_t Left, int64_t Right, int64_t *Result) { if (Result) *Result = 0; return OK; }
int32_t ctdbCurrencyRound(int64_t *Currency, int32_t Scale) { return OK; }
int32_t ctdbCurrencySub(int64_t Left, int64_t Right, int64_t *Result) { if (Result) *Result = 0; return OK; }
int32_t ctdbCurrencyToBigInt(int64_t Currency, int64_t *Bigint) { if (Bigint) *Bigint = 0; return OK; }
int32_t ctdbCurrencyToFloat(int64_t Currency, double *Float) { if (Float) *Float = 0; return OK; }
int32_t ctdbCurrencyToLong(int64_t Currency, int32_t *Long) { if (Long) *Long = 0; return OK; }
int32_t ctdbCurrencyToMoney(int64_t Currency, int32_t *Money) { if (Money) *Money = 0; return OK; }
int32_t ctdbCurrencyToNumber(int64_t Currency, CTNUMBER *Number)
{
	if (Number) memset(Number, 0, sizeof *Number);
	return OK;
}
int32_t ctdbCurrencyToString(int64_t Currency, char *Buffer, int32_t BufferSize)
{
	if (Buffer && BufferSize > 0) Buffer[0] = 0;
	return OK;
}
int32_t ctdbCurrentDate(uint32_t *Date) { if (Date) *Date = 0; return OK; }
int32_t ctdbCurrentDateTime(double *DateTime) { if (DateTime) *DateTime = 0; return OK; }
int32_t ctdbCurrentTime(uint32_t *Time) { if (Time) *Time = 0; return OK; }
int32_t ctdbDateCheck(int32_t Year, int32_t Month, int32_t Day) { return OK; }
int32_t ctdbDatePack(uint32_t *Date, int32_t Year, int32_t Month, int32_t Day)
{
	if (Date) *Date = 0;
	return OK;
}
int32_t ctdbDateTimeGetDate(double DateTime, uint32_t *Date) { if (Date) *Date = 0; return OK; }
int32_t ctdbDateTimeGetTime(double DateTime, uint32_t *Time) { if (Time) *Time = 0; return OK; }
int32_t ctdbDateTimePack(double *DateTime, int32_t Year, int32_t Month, int32_t Day, int32_t Hour,
	int32_t Minute, int32_t Second)
{
	if (DateTime) *DateTime = 0;
	return OK;
}
int32_t ctdbDateTimePackMsec(double *DateTime, int32_t Year, int32_t Month, int32_t Day,
	int32_t Hour, int32_t Minute, int32_t Second, int32_t MilliSec)
{
	if (DateTime) *DateTime = 0;
	return OK;
}
int32_t ctdbDateTimeSetDate(double *DateTime, uint32_t Date) { return OK; }
int32_t ctdbDateTimeSetTime(double *DateTime, uint32_t Time) { return OK; }
int32_t ctdbDateTimeToString(double DateTime, int32_t DateType, int32_t TimeType, char *Buffer,
	int32_t BufferSize)
{
	if (Buffer && BufferSize > 0) Buffer[0] = 0;
	return OK;
}
int32_t ctdbDateTimeUnpack(double DateTime, int32_t *Year, int32_t *Month, int32_t *Day,
	int32_t *Hour, int32_t *Minute, int32_t *Second)
{
	if (Year) *Year = 0;
	if (Month) *Month = 0;
	if (Day) *Day = 0;
	if (Hour) *Hour = 0;
	if (Minute) *Minute = 0;
	if (Second) *Second = 0;
	return OK;
}
int32_t ctdbDateTimeUnpackMsec(double DateTime, int32_t *Year, int32_t *Month, int32_t *Day,
	int32_t *Hour, int32_t *Minute, int32_t *Second, int32_t *MilliSec)
{
	if (Year) *Year = 0;
	if (Month) *Month = 0;
	if (Day) *Day = 0;
	if (Hour) *Hour = 0;
	if (Minute) *Minute = 0;
	if (Second) *Second = 0;
	if (MilliSec) *MilliSec = 0;
	return OK;
}
int32_t ctdbDateToString(uint32_t Date, int32_t DateType, char *Buffer, int32_t BufferSize)
{
	if (Buffer && BufferSize > 0) Buffer[0] = 0;
	return OK;
}
int32_t ctdbDateUnpack(uint32_t Date, int32_t *Year, int32_t *Month, int32_t *Day)
{
	if (Year) *Year = 0;
	if (Month) *Month = 0;
	if (Day) *Day = 0;
	return OK;
}
int32_t ctdbDayOfWeek(uint32_t Date) { return OK; }
int32_t ctdbDeleteDatabase(void *Session, const char *DatabaseName) { return OK; }
int32_t ctdbDeleteRecord(void *Record) { return OK; }
int32_t ctdbDeleteResource(void *Resource) { return OK; }
int32_t ctdbDeleteTable(void *Database, const char *TableName, const char *Password) { return OK; }
int32_t ctdbDelField(void *Table, int32_t FieldNumber) { return OK; }
int32_t ctdbDelFieldByName(void *Table, const char *FieldName) { return OK; }
int32_t ctdbDelFTI(void *Table, int32_t IndexNumber) { return OK; }
int32_t ctdbDelIndex(void *Table, int32_t IndexNumber) { return OK; }
int32_t ctdbDelSegment(void *Index, int32_t SegmentNumber) { return OK; }
int32_t ctdbDelSegmentEx(void *Segment) { return OK; }
int32_t ctdbDetachSession(void *Session) { return OK; }
int32_t ctdbDetachTable(void *Table) { return set_active(Table, 0); }
int32_t ctdbDisconnect(void *Database) { return set_active(Database, 0); }
int32_t ctdbDisconnectAll(void *Session) { return OK; }
int32_t ctdbDropDatabase(void *Session, const char *DatabaseName) { return OK; }
int32_t ctdbDropTable(void *Database, const char *TableName) { return OK; }
void *ctdbDuplicateRecord(void *Record) { return new_handle(); }
int32_t ctdbEndBatch(void *Record) { return OK; }
int32_t ctdbEstimateSpan(void *Record, void *Key1, void *Key2) { return OK; }
int32_t ctdbFilterRecord(void *Handle, const char *FilterExpr) { return OK; }
void *ctdbFindActiveDatabase(void *Session, const char *Name) { return NULL; }
int32_t ctdbFindDatabase(void *Session, const char *Name, char *Path, int32_t PathSize)
{
	if (Path && PathSize > 0) Path[0] = 0;
	return INOT_ERR;
}
int32_t ctdbFindDatabaseByUID(void *Session, uint32_t Uid, char *Name, int32_t NameSize,
	char *Path, int32_t PathSize)
{
	if (Name && NameSize > 0) Name[0] = 0;
	if (Path && PathSize > 0) Path[0] = 0;
	return INOT_ERR;
}
int32_t ctdbFindRecord(void *Record, int32_t FindMode) { return INOT_ERR; }
int32_t ctdbFindResource(void *Resource, uint32_t Type, uint32_t Number, int32_t SetLock) { return INOT_ERR; }
int32_t ctdbFindResourceByName(void *Resource, const char *Name, int32_t SetLock) { return INOT_ERR; }
int32_t ctdbFindRowid(void *Record, int64_t Rowid, int32_t FindMode) { return INOT_ERR; }
int32_t ctdbFindTable(void *Database, const char *Name, char *Path, int32_t PathSize)
{
	if (Path && PathSize > 0) Path[0] = 0;
	return INOT_ERR;
}
int32_t ctdbFindTableByUID(void *Database, uint32_t Uid, char *Name, int32_t NameSize, char *Path,
	int32_t PathSize)
{
	if (Name && NameSize > 0) Name[0] = 0;
	if (Path && PathSize > 0) Path[0] = 0;
	return INOT_ERR;
}
int32_t ctdbFindTarget(void *Record, void *Target, int32_t FindMode) { return INOT_ERR; }
int32_t ctdbFindTargetKey(void *Record, void *Target, int64_t *Offset, int32_t FindMode) { return INOT_ERR; }
int32_t ctdbFirstDatabase(void *Session, char *Name, int32_t NameSize, char *Path, int32_t PathSize)
{
	if (Name && NameSize > 0) Name[0] = 0;
	if (Path && PathSize > 0) Path[0] = 0;
	return INOT_ERR;
}
int32_t ctdbFirstRecord(void *Record) { return INOT_ERR; }
int32_t ctdbFirstResource(void *Resource, int32_t SetLock) { return INOT_ERR; }
int32_t ctdbFirstTable(void *Database, char *Name, int32_t NameSize, char *Path, int32_t PathSize)
{
	if (Name && NameSize > 0) Name[0] = 0;
	if (Path && PathSize > 0) Path[0] = 0;
	return INOT_ERR;
}
int32_t ctdbFloatToBigInt(double Float, int64_t *Bigint) { if (Bigint) *Bigint = 0; return OK; }
int32_t ctdbFloatToCurrency(double Float, int64_t *Currency) { if (Currency) *Currency = 0; return OK; }
int32_t ctdbFloatToMoney(double Float, int32_t *Money) { if (Money) *Money = 0; return OK; }
int32_t ctdbFloatToNumber(double Float, CTNUMBER *Number)
{
	if (Number) memset(Number, 0, sizeof *Number);
	return OK;
}
void ctdbFreeDatabase(void *Database) { }
void *ctdbFreeFTIDict(void *Handle) { return NULL; }
void ctdbFreeRecord(void *Record) { }
void ctdbFreeResource(void *Resource) { }
void ctdbFreeSession(void *Session) { }
void ctdbFreeTable(void *Table) { }
int32_t ctdbFTSearchOff(void *Record) { return OK; }
void ctdbFTSearchOn(void *Record, const char *Query) { }
int32_t ctdbGetAttachMode(void *Handle) { return OK; }
int32_t ctdbGetAutoCommit(void *Handle) { return OK; }
int32_t ctdbGetCndxIndex(void *Table, int32_t IndexNbr, char *Buffer, int32_t BufferLen)
{
	if (Buffer && BufferLen > 0) Buffer[0] = 0;
	return OK;
}
int32_t ctdbGetCndxIndexByName(void *Table, const char *IndexName, char *Buffer, int32_t BufferLen)
{
	if (Buffer && BufferLen > 0) Buffer[0] = 0;
	return OK;
}
int32_t ctdbGetCndxIndexLength(void *Table, int32_t IndexNbr) { return OK; }
int32_t ctdbGetCndxIndexLengthByName(void *Table, const char *IndexName) { return OK; }
int32_t ctdbGetDatabaseCount(void *Session) { return OK; }
void *ctdbGetDatabaseHandle(void *Database) { return Database; }
char *ctdbGetDatabaseName(void *Database) { return (char *)empty; }
char *ctdbGetDatabasePath(void *Database) { return (char *)empty; }
int32_t ctdbGetDatabaseUID(void *Session, const char *DatabaseName, uint32_t *Uid)
{
	if (Uid) *Uid = 0;
	return OK;
}
int32_t ctdbGetDatno(void *Table) { return OK; }
int32_t ctdbGetDay(uint32_t Date) { return OK; }
int32_t ctdbGetDefaultIndex(void *Record) { return OK; }
char *ctdbGetDefaultIndexName(void *Record) { return (char *)empty; }
char *ctdbGetDefaultSqlTableOwner(void *Handle) { return (char *)empty; }
int32_t ctdbGetDefDateType(void *Handle) { return OK; }
char *ctdbGetDefFloatFormat(void *Handle) { return (char *)empty; }
int32_t ctdbGetDefTimeType(void *Handle) { return OK; }
int32_t ctdbGetError(void *Handle) { return OK; }
int32_t ctdbGetErrorIndex(void *Record) { return OK; }
void *ctdbGetField(void *Table, int32_t Index) { return NULL; }
void *ctdbGetFieldAddress(void *Record, int32_t FieldNumber) { return zeroed(); }
int32_t ctdbGetFieldAsBigint(void *Record, int32_t FieldNumber, int64_t *Value)
{
	if (Value) *Value = 0;
	return OK;
}
int32_t ctdbGetFieldAsBinary(void *Record, int32_t FieldNbr, void *data, int32_t size)
{
	if (data && size > 0) memset(data, 0, size);
	return OK;
}
int32_t ctdbGetFieldAsBlob(void *Record, int32_t FieldNbr, ctdbBLOB *pBlob)
{
	if (pBlob) memset(pBlob, 0, sizeof *pBlob);
	return OK;
}
int32_t ctdbGetFieldAsBool(void *Record, int32_t FieldNumber, int32_t *Bool)
{
	if (Bool) *Bool = 0;
	return OK;
}
int32_t ctdbGetFieldAsCurrency(void *Record, int32_t FieldNumber, int64_t *Currency)
{
	if (Currency) *Currency = 0;
	return OK;
}
int32_t ctdbGetFieldAsDate(void *Record, int32_t FieldNumber, uint32_t *Date)
{
	if (Date) *Date = 0;
	return OK;
}
int32_t ctdbGetFieldAsDateTime(void *Record, int32_t FieldNumber, double *DateTime)
{
	if (DateTime) *DateTime = 0;
	return OK;
}
int32_t ctdbGetFieldAsFloat(void *Record, int32_t FieldNumber, double *Float)
{
	if (Float) *Float = 0;
	return OK;
}
int32_t ctdbGetFieldAsMoney(void *Record, int32_t FieldNumber, int32_t *Money)
{
	if (Money) *Money = 0;
	return OK;
}
int32_t ctdbGetFieldAsNumber(void *Record, int32_t FieldNumber, CTNUMBER *Number)
{
	if (Number) memset(Number, 0, sizeof *Number);
	return OK;
}
int32_t ctdbGetFieldAsSigned(void *Record, int32_t FieldNumber, int32_t *Value)
{
	if (Value) *Value = 0;
	return OK;
}
int32_t ctdbGetFieldAsString(void *Record, int32_t FieldNumber, char *Value, int32_t Length)
{
	if (Value && Length > 0) Value[0] = 0;
	return OK;
}
int32_t ctdbGetFieldAsTime(void *Record, int32_t FieldNumber, uint32_t *Time)
{
	if (Time) *Time = 0;
	return OK;
}
int32_t ctdbGetFieldAsUnsigned(void *Record, int32_t FieldNumber, uint32_t *Value)
{
	if (Value) *Value = 0;
	return OK;
}
int32_t ctdbGetFieldAsUnsignedBigint(void *Record, int32_t FieldNumber, uint64_t *Value)
{
	if (Value) *Value = 0;
	return OK;
}
int32_t ctdbGetFieldBinaryFlag(void *Field) { return OK; }
void *ctdbGetFieldByName(void *Table, const char *FieldName) { return NULL; }
int32_t ctdbGetFieldDataLength(void *Record, int32_t FieldNbr) { return OK; }
int32_t ctdbGetFieldDefaultDateType(void *Field) { return OK; }
int32_t ctdbGetFieldDefaultTimeType(void *Field) { return OK; }
char *ctdbGetFieldDefaultValue(void *Field, int32_t *Len) { if (Len) *Len = 0; return (char *)empty; }
void *ctdbGetFieldHandle(void *Handle) { return Handle; }
int32_t ctdbGetFieldLength(void *Field) { return OK; }
char *ctdbGetFieldName(void *Field) { return (char *)empty; }
int32_t ctdbGetFieldNbr(void *Field) { return OK; }
int32_t ctdbGetFieldNullFlag(void *Field) { return OK; }
int32_t ctdbGetFieldNumber(void *Table, const char *FieldName) { return -1; }
int32_t ctdbGetFieldNumberByName(void *Record, const char *FieldName) { return -1; }
int32_t ctdbGetFieldOffset(void *Record, int32_t FieldNbr) { return OK; }
int32_t ctdbGetFieldPrecision(void *Field) { return OK; }
int32_t ctdbGetFieldProperties(void *Field, char **FieldName, int32_t *Type, int32_t *Length)
{
	if (FieldName) *FieldName = (char *)empty;
	if (Type) *Type = 0;
	if (Length) *Length = 0;
	return OK;
}
int32_t ctdbGetFieldScale(void *Field) { return OK; }
int32_t ctdbGetFieldSize(void *Record, int32_t FieldNbr) { return OK; }
int32_t ctdbGetFieldStatus(void *Field) { return OK; }
int32_t ctdbGetFieldType(void *Field) { return OK; }
char *ctdbGetFilter(void *Handle) { return (char *)empty; }
void *ctdbGetFirstActiveDatabase(void *Session, int64_t *pScanIndex) { return NULL; }
int32_t ctdbGetFirstPartition(void *Table) { return OK; }
void *ctdbGetFTI(void *Table, int32_t IndexNumber) { return NULL; }
void *ctdbGetFTIByName(void *Table, const char *Name) { return NULL; }
void *ctdbGetFTIField(void *Index, int32_t FieldNumber) { return NULL; }
int32_t ctdbGetFTIFieldCount(void *Index) { return OK; }
uint32_t ctdbGetFTIFieldMode(void *Index, int32_t FieldNumber) { return OK; }
char *ctdbGetFTIName(void *Index) { return (char *)empty; }
int32_t ctdbGetFTINbr(void *Index, int32_t *Number) { if (Number) *Number = 0; return OK; }
int32_t ctdbGetFTINbrByName(void *Table, const char *IndexName) { return -1; }
uint32_t ctdbGetFTIStatus(void *Index) { return OK; }
int32_t ctdbGetFTSErrorDetails(void *Record, int32_t *Error, int32_t *Position)
{
	if (Error) *Error = 0;
	if (Position) *Position = 0;
	return OK;
}
int32_t ctdbGetHandleType(void *Handle) { return OK; }
int32_t ctdbGetHour(uint32_t Time) { return OK; }
char *ctdbGetIdentityField(void *Table) { return (char *)empty; }
char *ctdbGetIdentityFieldDetails(void *Table, int64_t *Seed, int64_t *Increment)
{
	if (Seed) *Seed = 0;
	if (Increment) *Increment = 0;
	return (char *)empty;
}
int32_t ctdbGetIdxno(void *Index) { return OK; }
int32_t ctdbGetIdxnoByName(void *Table, const char *IndexName) { return -1; }
int32_t ctdbGetIdxnoByNumber(void *Table, int32_t Index) { return -1; }
void *ctdbGetIndex(void *Table, int32_t Index) { return NULL; }
void *ctdbGetIndexByName(void *Table, const char *Name) { return NULL; }
void *ctdbGetIndexByUID(void *Table, uint32_t Uid) { return NULL; }
int32_t ctdbGetIndexDuplicateFlag(void *Index) { return OK; }
int32_t ctdbGetIndexEmptyChar(void *Index) { return OK; }
char *ctdbGetIndexExtension(void *Table) { return (char *)empty; }
char *ctdbGetIndexFilename(void *Index) { return (char *)empty; }
void *ctdbGetIndexHandle(void *Index) { return Index; }
int32_t ctdbGetIndexKeyLength(void *Index) { return OK; }
int32_t ctdbGetIndexKeyType(void *Index) { return OK; }
char *ctdbGetIndexName(void *Index) { return (char *)empty; }
int32_t ctdbGetIndexNbr(void *Index, int32_t *Number) { if (Number) *Number = 0; return OK; }
int32_t ctdbGetIndexNbrByName(void *Table, const char *IndexName) { return -1; }
int32_t ctdbGetIndexNullFlag(void *Index) { return OK; }
int32_t ctdbGetIndexSegmentCount(void *Index) { return OK; }
int32_t ctdbGetIndexStatus(void *Index) { return OK; }
int32_t ctdbGetIndexTemporaryFlag(void *Index) { return OK; }
int32_t ctdbGetIndexUID(void *Index, const char *IdxName, uint32_t *Uid) { if (Uid) *Uid = 0; return OK; }
int32_t ctdbGetKeepLock(void *Handle) { return OK; }
int32_t ctdbGetLastIdentity(void *Table, int64_t *Value) { if (Value) *Value = 0; return OK; }
int32_t ctdbGetLastPartition(void *Table) { return OK; }
int32_t ctdbGetLibType(void *Handle) { return LIB_CLIENT | LIB_SADMIN; }
int32_t ctdbGetLockMode(void *Handle) { return OK; }
int32_t ctdbGetLogonOnly(void *Session) { return OK; }
int32_t ctdbGetMinute(uint32_t Time) { return OK; }
int32_t ctdbGetMonth(uint32_t Date) { return OK; }
void *ctdbGetNextActiveDatabase(void *Handle, int64_t *pScanIndex) { return NULL; }
uint32_t ctdbGetOperationState(void *Handle) { return OK; }
int32_t ctdbGetPadChar(void *Handle, int32_t *PadChar, int32_t *DmlChar)
{
	if (PadChar) *PadChar = 0;
	if (DmlChar) *DmlChar = 0;
	return OK;
}
char *ctdbGetPathPrefix(void *Session) { return (char *)empty; }
int32_t ctdbGetRebuildProgress(void *Table) { return OK; }
void *ctdbGetRecord(void *Table, int32_t Index) { return NULL; }
void *ctdbGetRecordBuffer(void *Handle) { return zeroed(); }
int32_t ctdbGetRecordCount(void *Record, uint64_t *Count) { if (Count) *Count = 0; return OK; }
void *ctdbGetRecordHandle(void *Handle) { return Handle; }
int32_t ctdbGetRecordKeyPos(void *Record, int64_t *Position) { if (Position) *Position = 0; return OK; }
int32_t ctdbGetRecordLength(void *Record) { return OK; }
int32_t ctdbGetRecordLock(void *Record) { return OK; }
int32_t ctdbGetRecordNbr(void *Record) { return OK; }
int32_t ctdbGetRecordPos(void *Record, int64_t *Offset) { if (Offset) *Offset = 0; return OK; }
int32_t ctdbGetRecordSize(void *Record) { return OK; }
void *ctdbGetResourceData(void *Resource) { return zeroed(); }
int32_t ctdbGetResourceDataLength(void *Resource) { return OK; }
char *ctdbGetResourceName(void *Resource) { return (char *)empty; }
uint32_t ctdbGetResourceNumber(void *Resource) { return OK; }
uint32_t ctdbGetResourceType(void *Resource) { return OK; }
int32_t ctdbGetRowid(void *Record, int64_t *Id) { if (Id) *Id = 0; return OK; }
int32_t ctdbGetSecond(uint32_t Time) { return OK; }
void *ctdbGetSegment(void *Index, int32_t SegmentNumber) { return NULL; }
void *ctdbGetSegmentField(void *Segment) { return NULL; }
char *ctdbGetSegmentFieldName(void *Segment) { return (char *)empty; }
void *ctdbGetSegmentHandle(void *Segment) { return Segment; }
int32_t ctdbGetSegmentMode(void *Segment) { return OK; }
int32_t ctdbGetSegmentNbr(void *Segment, int32_t *Index) { if (Index) *Index = 0; return OK; }
void *ctdbGetSegmentPartialField(void *Segment) { return NULL; }
int32_t ctdbGetSegmentStatus(void *Segment) { return OK; }
char *ctdbGetServerName(void *Session) { return (char *)empty; }
void *ctdbGetSessionHandle(void *Handle) { return Handle; }
int32_t ctdbGetSessionId(void *Session) { return OK; }
int32_t ctdbGetSessionParams(void *Session, int32_t Param) { return OK; }
int32_t ctdbGetSessionPath(void *Session, char *Path, int32_t PathSize)
{
	if (Path && PathSize > 0) Path[0] = 0;
	return OK;
}
int32_t ctdbGetSessionType(void *Session) { return OK; }
int32_t ctdbGetSystemConfig(int32_t index) { return OK; }
void *ctdbGetTable(void *Database, int32_t Index) { return NULL; }
int32_t ctdbGetTableCount(void *Database) { return OK; }
int32_t ctdbGetTableCreateMode(void *Table) { return OK; }
int32_t ctdbGetTableDefaultDataExtentSize(void *Table) { return OK; }
int32_t ctdbGetTableDefaultIndexExtentSize(void *Table) { return OK; }
char *ctdbGetTableExtension(void *Table) { return (char *)empty; }
int32_t ctdbGetTableFieldCount(void *Table) { return OK; }
int16_t ctdbGetTableFTICount(void *Table) { return OK; }
char *ctdbGetTableGroupid(void *Table) { return (char *)empty; }
void *ctdbGetTableHandle(void *Table) { return Table; }
int32_t ctdbGetTableIndexCount(void *Table) { return OK; }
char *ctdbGetTableName(void *Table) { return (char *)empty; }
int32_t ctdbGetTableNbr(void *Table) { return OK; }
int32_t ctdbGetTableOpenMode(void *Table) { return OK; }
char *ctdbGetTableOwner(void *Handle) { return (char *)empty; }
char *ctdbGetTablePassword(void *Table) { return (char *)empty; }
char *ctdbGetTablePath(void *Table) { return (char *)empty; }
int32_t ctdbGetTablePermission(void *Table) { return OK; }
int32_t ctdbGetTableStatus(void *Table) { return OK; }
int32_t ctdbGetTableType(void *Table) { return OK; }
int32_t ctdbGetTableUID(void *Database, const char *TableName, uint32_t *Uid)
{
	if (Uid) *Uid = 0;
	return OK;
}
uint32_t ctdbGetTransactionIsolation(void *Handle) { return OK; }
uint32_t ctdbGetTransactionMode(void *Handle) { return OK; }
char *ctdbGetUserLogonName(void *Session) { return (char *)empty; }
char *ctdbGetUserPassword(void *Session) { return (char *)empty; }
int32_t ctdbGetUserTag(void *Handle, void **TagPtr) { if (TagPtr) *TagPtr = 0; return OK; }
uint32_t ctdbGetVTableNumber(void *Table) { return OK; }
int32_t ctdbGetYear(uint32_t Date) { return OK; }
int32_t ctdbHasDelField(void *Table) { return OK; }
int32_t ctdbHasNullFieldSupport(void *Table) { return OK; }
int32_t ctdbHasRecbyt(void *Table) { return OK; }
int32_t ctdbHasRowid(void *Table) { return OK; }
int32_t ctdbInsertBatch(void *Record) { return OK; }
void *ctdbInsField(void *Table, int32_t BeforeField, const char *Name, int32_t Type, int32_t Length)
{
	return new_handle();
}
void *ctdbInsFieldByName(void *Table, const char *BeforeField, const char *Name, int32_t Type, int32_t Length)
{
	return new_handle();
}
void *ctdbInsSegment(void *Index, int32_t BeforeSegment, void *FieldHandle, int32_t SegMode)
{
	return new_handle();
}
void *ctdbInsSegmentByName(void *Table, int32_t IndexNbr, int32_t SegNumber, const char *FieldName,
	int32_t SegMode)
{
	return new_handle();
}
void *ctdbInsSegmentByNbr(void *Table, int32_t IndexNbr, int32_t SegNumber, int32_t FieldName,
	int32_t SegMode)
{
	return new_handle();
}
void *ctdbInsSegmentEx(void *Index, int32_t BeforeSegment, int32_t Offset, int32_t Length, int32_t SegMode)
{
	return new_handle();
}
int32_t ctdbIsActiveDatabase(void *Database) { return is_active(Database); }
int32_t ctdbIsActiveSession(void *Session) { return is_active(Session); }
int32_t ctdbIsActiveTable(void *Session) { return is_active(Session); }
int32_t ctdbIsBatchActive(void *Record) { return OK; }
int32_t ctdbIsDatabaseExclusive(void *Database) { return OK; }
int32_t ctdbIsEditedRecord(void *Record) { return OK; }
int32_t ctdbIsExtSegment(int32_t SegMode) { return OK; }
int32_t ctdbIsFieldDefaultValueSet(void *Field) { return OK; }
int32_t ctdbIsFieldNumeric(void *Field) { return OK; }
int32_t ctdbIsFilteredRecord(void *Record) { return OK; }
int32_t ctdbIsFTSearchOn(void *Record) { return OK; }
int32_t ctdbIsLeapYear(uint32_t Date) { return OK; }
int32_t ctdbIsLockActive(void *Session) { return OK; }
int32_t ctdbIsNewRecord(void *Record) { return OK; }
int32_t ctdbIsNullField(void *Record, int32_t FieldNumber) { return OK; }
int32_t ctdbIsNumberZero(CTNUMBER *Number) { return OK; }
int32_t ctdbIsRecordBlockingReadOn(void *Handle) { return OK; }
int32_t ctdbIsRecordRangeOn(void *Record) { return OK; }
int32_t ctdbIsRecordSetOn(void *Record) { return OK; }
int32_t ctdbIsResourceLocked(void *Resource) { return OK; }
int32_t ctdbIsSessionExclusive(void *Session) { return OK; }
int32_t ctdbIsSQLDatabase(void *Database) { return OK; }
int32_t ctdbIsSQLServer(void *Session) { return OK; }
int32_t ctdbIsTransActive(void *Session) { return Session && ((STATE *)Session)->trans; }
int32_t ctdbIsVariableField(void *Record, int32_t FieldNbr) { return OK; }
int32_t ctdbIsVTable(void *Table) { return OK; }
int32_t ctdbJumpToRecord(void *Record, int32_t offset) { return INOT_ERR; }
int32_t ctdbLastRecord(void *Record) { return INOT_ERR; }
int32_t ctdbLoadCallbackLib(void *Session, const char *Libname, const char *Inifile,
	int32_t Registercallbacks)
{
	return OK;
}
int32_t ctdbLock(void *Handle, int32_t Mode) { return OK; }
int32_t ctdbLockRecord(void *Record, int32_t Mode) { return OK; }
int32_t ctdbLogon(void *Session, const char *DbEngine, const char *UserId, const char *Password)
{
	return set_active(Session, 1);
}
int32_t ctdbLogout(void *Session) { return set_active(Session, 0); }
int32_t ctdbLongToBigInt(int32_t Long, int64_t *BigInt) { if (BigInt) *BigInt = 0; return OK; }
int32_t ctdbLongToCurrency(int32_t Long, int64_t *Currency) { if (Currency) *Currency = 0; return OK; }
int32_t ctdbLongToMoney(int32_t Long, int32_t *Money) { if (Money) *Money = 0; return OK; }
int32_t ctdbLongToNumber(int32_t Long, CTNUMBER *Number)
{
	if (Number) memset(Number, 0, sizeof *Number);
	return OK;
}
int32_t ctdbMoneyAbs(int32_t Money) { return OK; }
int32_t ctdbMoneyAdd(int32_t Left, int32_t Right, int32_t *Retval) { if (Retval) *Retval = 0; return OK; }
int32_t ctdbMoneyCmp(int32_t Left, int32_t Right) { return OK; }
int32_t ctdbMoneyDiv(int32_t Left, int32_t Right, int32_t *Retval) { if (Retval) *Retval = 0; return OK; }
int32_t ctdbMoneyMul(int32_t Left, int32_t Right, int32_t *Retval) { if (Retval) *Retval = 0; return OK; }
int32_t ctdbMoneySub(int32_t Left, int32_t Right, int32_t *Retval) { if (Retval) *Retval = 0; return OK; }
int32_t ctdbMoneyToCurrency(int32_t Money, int64_t *Currency) { if (Currency) *Currency = 0; return OK; }
int32_t ctdbMoneyToFloat(int32_t Money, double *Value) { if (Value) *Value = 0; return OK; }
int32_t ctdbMoneyToLong(int32_t Money, int32_t *Value) { if (Value) *Value = 0; return OK; }
int32_t ctdbMoneyToNumber(int32_t Value, CTNUMBER *Number)
{
	if (Number) memset(Number, 0, sizeof *Number);
	return OK;
}
int32_t ctdbMoneyToString(int32_t Money, char *Buffer, int32_t BufferSize)
{
	if (Buffer && BufferSize > 0) Buffer[0] = 0;
	return OK;
}
int32_t ctdbMoveField(void *Field, int32_t NewIndex) { return OK; }
int32_t ctdbMoveSegment(void *Segment, int32_t NewIndex) { return OK; }
int32_t ctdbNextBatch(void *Record) { return BATCHEOF; }
int32_t ctdbNextDatabase(void *Session, char *Name, int32_t NameSize, char *Path, int32_t PathSize)
{
	if (Name && NameSize > 0) Name[0] = 0;
	if (Path && PathSize > 0) Path[0] = 0;
	return INOT_ERR;
}
int32_t ctdbNextRecord(void *Record) { return INOT_ERR; }
int32_t ctdbNextResource(void *Resource, int32_t SetLock) { return INOT_ERR; }
int32_t ctdbNextTable(void *Database, char *Name, int32_t NameSize, char *Path, int32_t PathSize)
{
	if (Name && NameSize > 0) Name[0] = 0;
	if (Path && PathSize > 0) Path[0] = 0;
	return INOT_ERR;
}
int32_t ctdbNumberAbs(CTNUMBER *Source, CTNUMBER *Result)
{
	if (Result) memset(Result, 0, sizeof *Result);
	return OK;
}
int32_t ctdbNumberAdd(CTNUMBER *Left, CTNUMBER *Right, CTNUMBER *Dest)
{
	if (Dest) memset(Dest, 0, sizeof *Dest);
	return OK;
}
int32_t ctdbNumberCmp(CTNUMBER *Left, CTNUMBER *Right) { return OK; }
int32_t ctdbNumberCopy(CTNUMBER *Dest, CTNUMBER *Source)
{
	if (Dest) memset(Dest, 0, sizeof *Dest);
	return OK;
}
int32_t ctdbNumberDiv(CTNUMBER *Left, CTNUMBER *Right, CTNUMBER *Dest)
{
	if (Dest) memset(Dest, 0, sizeof *Dest);
	return OK;
}
int32_t ctdbNumberGetDecimal(CTNUMBER *Number, int32_t *Before, int32_t *After)
{
	if (Before) *Before = 0;
	if (After) *After = 0;
	return OK;
}
int32_t ctdbNumberMul(CTNUMBER *Left, CTNUMBER *Right, CTNUMBER *Dest)
{
	if (Dest) memset(Dest, 0, sizeof *Dest);
	return OK;
}
int32_t ctdbNumberNegate(CTNUMBER *Source, CTNUMBER *Result)
{
	if (Result) memset(Result, 0, sizeof *Result);
	return OK;
}
int32_t ctdbNumberOfKeyEntries(void *Record, int32_t Index) { return OK; }
int32_t ctdbNumberRound(CTNUMBER *Number, int32_t Scale) { return OK; }
int32_t ctdbNumberSub(CTNUMBER *Left, CTNUMBER *Right, CTNUMBER *Dest)
{
	if (Dest) memset(Dest, 0, sizeof *Dest);
	return OK;
}
int32_t ctdbNumberToBigInt(CTNUMBER *Number, int64_t *Bigint) { if (Bigint) *Bigint = 0; return OK; }
int32_t ctdbNumberToCurrency(CTNUMBER *Number, int64_t *Currency) { if (Currency) *Currency = 0; return OK; }
int32_t ctdbNumberToFloat(CTNUMBER *Number, double *Float) { if (Float) *Float = 0; return OK; }
int32_t ctdbNumberToLong(CTNUMBER *Number, int32_t *Long) { if (Long) *Long = 0; return OK; }
int32_t ctdbNumberToMoney(CTNUMBER *Number, int32_t *Money) { if (Money) *Money = 0; return OK; }
int32_t ctdbNumberToString(CTNUMBER *Number, char *Buffer, int32_t BufferSize)
{
	if (Buffer && BufferSize > 0) Buffer[0] = 0;
	return OK;
}
int32_t ctdbNumberZero(CTNUMBER *Number) { if (Number) memset(Number, 0, sizeof *Number); return OK; }
int32_t ctdbOpenTable(void *Table, const char *TableName, int32_t Mode) { return set_active(Table, 1); }
int32_t ctdbPartAdminByKey(void *Table, void *keyval, int32_t partmode, int16_t *partstatus)
{
	if (partstatus) *partstatus = 0;
	return OK;
}
int32_t ctdbPartAdminByName(void *Table, const char *partname, int32_t partmode, int16_t *partstatus)
{
	if (partstatus) *partstatus = 0;
	return OK;
}
int32_t ctdbPartAdminByNumber(void *Table, int32_t partno, int32_t partmode, int16_t *partstatus)
{
	if (partstatus) *partstatus = 0;
	return OK;
}
int32_t ctdbPrevRecord(void *Record) { return INOT_ERR; }
int32_t ctdbReadRecord(void *Record) { return OK; }
int32_t ctdbRebuildTable(void *Table, int32_t Mode) { return OK; }
int32_t ctdbRecordAtPercentile(void *Record, int32_t Percent) { return OK; }
int32_t ctdbRecordBlockingReadOff(void *Handle) { return OK; }
int32_t ctdbRecordBlockingReadOn(void *Handle, int32_t timeoutsec, const char *condition) { return OK; }
int32_t ctdbRecordPosAtOffset(void *Record, int64_t *Offset) { if (Offset) *Offset = 0; return OK; }
int32_t ctdbRecordRangeOff(void *Record) { return OK; }
int32_t ctdbRecordRangeOn(void *Record, int32_t SegCount, void *lRange, void *uRange, int32_t *Operators)
{
	return OK;
}
int32_t ctdbRecordSetOff(void *Record) { return OK; }
int32_t ctdbRecordSetOn(void *Record, int32_t SigLen) { return OK; }
int32_t ctdbRemoveTable(void *Table) { return OK; }
int32_t ctdbRemoveVTableResource(void *Table, int32_t Number) { return OK; }
int32_t ctdbRenameTable(void *Database, const char *OldName, const char *NewName) { return OK; }
int32_t ctdbResetAll(void *Table) { return OK; }
int32_t ctdbResetRecord(void *Record) { return OK; }
int32_t ctdbRestoreSavePoint(void *Session, int32_t SavePoint) { return OK; }
int32_t ctdbSeekRecord(void *Record, int64_t Offset) { return OK; }
double ctdbServerDateTime(void *Handle) { return 0.0; }
void ctdbSetAttachMode(void *Handle, int32_t mode) { }
void ctdbSetAutoCommit(void *Handle, int32_t autocommit) { }
int32_t ctdbSetBatch(void *Record, int32_t mode, int32_t targetLen, int32_t bufferLen) { return OK; }
int32_t ctdbSetBinaryFlag(void *Record, int32_t fldno, int32_t flag) { return OK; }
int32_t ctdbSetCallback(void *Handle, int32_t type, void *method) { return OK; }
int16_t ctdbSetCallbackOnRebuild(void *Method, uint16_t Step) { return OK; }
int32_t ctdbSetConfigurationFile(const char *ConfigFile) { return OK; }
int32_t ctdbSetCurrentNodeName(void *Session, const char *NodeName) { return OK; }
int32_t ctdbSetDatabaseExclusive(void *Database, int32_t Flag) { return OK; }
void ctdbSetDefaultFTI(void *Record, int32_t IndexNo) { }
int32_t ctdbSetDefaultIndex(void *Record, int32_t IndexNo) { return OK; }
int32_t ctdbSetDefaultIndexByName(void *Record, const char *Name) { return OK; }
int32_t ctdbSetDefaultSqlTableOwner(void *Handle, const char *Owner) { return OK; }
int32_t ctdbSetDefDateType(void *Handle, int32_t DateType) { return OK; }
int32_t ctdbSetDefFloatFormat(void *Handle, const char *Format) { return OK; }
int32_t ctdbSetDefTimeType(void *Handle, int32_t DateType) { return OK; }
int32_t ctdbSetEditedRecord(void *Record, int32_t Flag) { return OK; }
int32_t ctdbSetError(void *Handle, int32_t Error) { return OK; }
int32_t ctdbSetFieldAsBigint(void *Record, int32_t FieldNumber, int64_t Bigint) { return OK; }
int32_t ctdbSetFieldAsBinary(void *Record, int32_t FieldNbr, void *pData, int32_t size) { return OK; }
int32_t ctdbSetFieldAsBlob(void *Record, int32_t FieldNbr, ctdbBLOB *pBlob) { return OK; }
int32_t ctdbSetFieldAsBool(void *Record, int32_t FieldNbr, int32_t Bool) { return OK; }
int32_t ctdbSetFieldAsCurrency(void *Record, int32_t FieldNumber, int64_t currency) { return OK; }
int32_t ctdbSetFieldAsDate(void *Record, int32_t FieldNumber, uint32_t Date) { return OK; }
int32_t ctdbSetFieldAsDateTime(void *Record, int32_t FieldNumber, double Date) { return OK; }
int32_t ctdbSetFieldAsFloat(void *Record, int32_t FieldNbr, double Float) { return OK; }
int32_t ctdbSetFieldAsMoney(void *Record, int32_t FieldNumber, int32_t Money) { return OK; }
int32_t ctdbSetFieldAsNumber(void *Record, int32_t FieldNumber, CTNUMBER *Number) { return OK; }
int32_t ctdbSetFieldAsSigned(void *Record, int32_t FieldNbr, int32_t Float) { return OK; }
int32_t ctdbSetFieldAsString(void *Record, int32_t FieldNbr, const char *Buffer) { return OK; }
int32_t ctdbSetFieldAsTime(void *Record, int32_t FieldNumber, uint32_t Time) { return OK; }
int32_t ctdbSetFieldAsUnsigned(void *Record, int32_t FieldNbr, uint32_t Unsigned) { return OK; }
int32_t ctdbSetFieldAsUnsignedBigint(void *Record, int32_t FieldNumber, uint64_t Bigint) { return OK; }
int32_t ctdbSetFieldBinaryFlag(void *Field, int32_t Flag) { return OK; }
int32_t ctdbSetFieldDefaultDateTimeType(void *Field, int32_t DateType, int32_t TimeType) { return OK; }
int32_t ctdbSetFieldDefaultValue(void *Field, const char *Value, int32_t Length) { return OK; }
int32_t ctdbSetFieldLength(void *Field, int32_t Len) { return OK; }
int32_t ctdbSetFieldName(void *Field, const char *Name) { return OK; }
int32_t ctdbSetFieldNullFlag(void *Field, int32_t Flag) { return OK; }
int32_t ctdbSetFieldPrecision(void *Field, int32_t Precision) { return OK; }
int32_t ctdbSetFieldProperties(void *Field, const char *FieldName, int32_t Type, int32_t Length)
{
	return OK;
}
int32_t ctdbSetFieldRefPattern(void *Record, int32_t FieldNbr, const char *Pattern) { return OK; }
int32_t ctdbSetFieldScale(void *Field, int32_t Scale) { return OK; }
int32_t ctdbSetFieldType(void *Field, int32_t Type) { return OK; }
int32_t ctdbSetFTIOption(void *Index, int32_t Option, const char *Value, uint32_t Lvalue) { return OK; }
int32_t ctdbSetIdentityField(void *Table, const char *FieldName, int64_t Seed, int64_t Increment)
{
	return OK;
}
int32_t ctdbSetIndexCndxExpr(void *Index, const char *CondExpr) { return OK; }
int32_t ctdbSetIndexDuplicateFlag(void *Index, int32_t DupFlag) { return OK; }
int32_t ctdbSetIndexEmptyChar(void *Index, int32_t EmptyChar) { return OK; }
int32_t ctdbSetIndexExtension(void *Index, const char *Ext) { return OK; }
int32_t ctdbSetIndexFilename(void *Index, const char *Path, const char *Filename) { return OK; }
int32_t ctdbSetIndexKeyType(void *Index, int32_t KeyType) { return OK; }
int32_t ctdbSetIndexName(void *Index, const char *IndexName) { return OK; }
int32_t ctdbSetIndexNullFlag(void *Index, int32_t NullFlag) { return OK; }
int32_t ctdbSetIndexTemporaryFlag(void *Index, int32_t TempFlag) { return OK; }
int32_t ctdbSetKeepLock(void *Handle, int32_t mode) { return OK; }
int32_t ctdbSetLogonOnly(void *Session, int32_t Flag) { return OK; }
int32_t ctdbSetMRTTableFilter(void *Table, const char *Condition) { return OK; }
int32_t ctdbSetNewRecord(void *Record, int32_t Flag) { return OK; }
int32_t ctdbSetOperationState(void *Handle, uint32_t mode, int32_t state) { return OK; }
int32_t ctdbSetPadChar(void *Record, int32_t padchar, int32_t dmlchar) { return OK; }
int32_t ctdbSetPathPrefix(void *Session, const char *Path) { return OK; }
int32_t ctdbSetRecordBuffer(void *Record, void *Buffer, int32_t Reclen, int32_t mode) { return OK; }
int32_t ctdbSetRecordOffset(void *Record, int64_t Offset) { return OK; }
int32_t ctdbSetRecordPos(void *Record, int64_t Offset) { return OK; }
int32_t ctdbSetResourceData(void *resource, void *data, int32_t size) { return OK; }
int32_t ctdbSetResourceName(void *Resource, const char *Name) { return OK; }
int32_t ctdbSetResourceNumber(void *Resource, uint32_t Number) { return OK; }
int32_t ctdbSetResourceType(void *Resource, uint32_t Type) { return OK; }
int32_t ctdbSetSavePoint(void *Session) { return next_number(); }
int32_t ctdbSetSegmentField(void *Segment, void *Field) { return OK; }
int32_t ctdbSetSegmentMode(void *Segment, int32_t SegMode) { return OK; }
int32_t ctdbSetSessionExclusive(void *Session, int32_t Flag) { return OK; }
int32_t ctdbSetSessionId(void *Session, int32_t SessId) { return OK; }
int32_t ctdbSetSessionParams(void *Session, int32_t Param, int32_t Value) { return OK; }
int32_t ctdbSetSessionPath(void *Session, const char *Path) { return OK; }
int32_t ctdbSetSessionType(void *Session, int32_t SessionType) { return OK; }
int32_t ctdbSetSqlCallBack(void *Session, void *Method) { return OK; }
int32_t ctdbSetTableDefaultDataExtentSize(void *Table, int32_t Size) { return OK; }
int32_t ctdbSetTableDefaultIndexExtentSize(void *Table, int32_t Size) { return OK; }
int32_t ctdbSetTableExtension(void *Table, const char *Ext) { return OK; }
int32_t ctdbSetTableGroupid(void *Table, const char *GroupId) { return OK; }
int32_t ctdbSetTableOwner(void *Handle, const char *Owner) { return OK; }
int32_t ctdbSetTablePassword(void *Table, const char *Password) { return OK; }
int32_t ctdbSetTablePath(void *Table, const char *Path) { return OK; }
int32_t ctdbSetTablePermission(void *Table, int32_t PermMask) { return OK; }
int32_t ctdbSetTransactionIsolation(void *Handle, uint32_t Isolevel) { return OK; }
int32_t ctdbSetTransactionMode(void *Handle, uint32_t Mode) { return OK; }
int32_t ctdbSetTranslation(uint32_t trans) { return OK; }
int32_t ctdbSetUserTag(void *Table, void *TagPtr) { return OK; }
int32_t ctdbStartDatabaseEngine(void) { return OK; }
int32_t ctdbStopDatabaseEngine(void) { return OK; }
int32_t ctdbStringToBigInt(const char *Str, int64_t *BigInt) { if (BigInt) *BigInt = 0; return OK; }
int32_t ctdbStringToCurrency(const char *Str, int64_t *Currency) { if (Currency) *Currency = 0; return OK; }
int32_t ctdbStringToDate(const char *Str, int32_t DateType, uint32_t *Date)
{
	if (Date) *Date = 0;
	return OK;
}
int32_t ctdbStringToDateTime(const char *Str, double *DateTime, int32_t DateType, int32_t TimeType)
{
	if (DateTime) *DateTime = 0;
	return OK;
}
int32_t ctdbStringToMoney(const char *Str, int32_t *Money) { if (Money) *Money = 0; return OK; }
int32_t ctdbStringToNumber(const char *Str, CTNUMBER *Number)
{
	if (Number) memset(Number, 0, sizeof *Number);
	return OK;
}
int32_t ctdbStringToTime(const char *Str, int32_t TimeType, uint32_t *Time)
{
	if (Time) *Time = 0;
	return OK;
}
int32_t ctdbSwitchContext(void *Record) { return OK; }
int32_t ctdbSwitchInstance(void *Handle) { return OK; }
int32_t ctdbSystemFilterOff(void *Handle, int32_t Mode) { return OK; }
int32_t ctdbSystemFilterOn(void *Handle, int32_t Mode) { return OK; }
int32_t ctdbTimeCheck(int32_t Hour, int32_t Minute, int32_t Second) { return OK; }
int32_t ctdbTimePack(uint32_t *Time, int32_t Hour, int32_t Minute, int32_t Second)
{
	if (Time) *Time = 0;
	return OK;
}
int32_t ctdbTimePackMsec(uint32_t *Time, int32_t Hour, int32_t Minute, int32_t Second, int32_t MilliSec)
{
	if (Time) *Time = 0;
	return OK;
}
int32_t ctdbTimeToString(uint32_t Time, int32_t TimeType, char *Buffer, int32_t BufferSize)
{
	if (Buffer && BufferSize > 0) Buffer[0] = 0;
	return OK;
}
int32_t ctdbTimeUnpack(uint32_t Time, int32_t *Hour, int32_t *Minute, int32_t *Second)
{
	if (Hour) *Hour = 0;
	if (Minute) *Minute = 0;
	if (Second) *Second = 0;
	return OK;
}
int32_t ctdbTimeUnpackMsec(uint32_t Time, int32_t *Hour, int32_t *Minute, int32_t *Second, int32_t *MilliSec)
{
	if (Hour) *Hour = 0;
	if (Minute) *Minute = 0;
	if (Second) *Second = 0;
	if (MilliSec) *MilliSec = 0;
	return OK;
}
int32_t ctdbUnLoadCallbackLib(void *Session, int32_t Unregonly) { return OK; }
int32_t ctdbUnlock(void *Session) { return OK; }
int32_t ctdbUnlockRecord(void *Record) { return OK; }
int32_t ctdbUnlockResource(void *Resource) { return OK; }
int32_t ctdbUnlockTable(void *Table) { return OK; }
int32_t ctdbUpdateCndxIndex(void *Table, int32_t IndexNbr, const char *CndExpr) { return OK; }
int32_t ctdbUpdateCndxIndexByName(void *Table, const char *IndexName, const char *CndExpr) { return OK; }
int32_t ctdbUpdateCreateMode(void *Table, int32_t Mode) { return OK; }
int32_t ctdbUpdatePadChar(void *Handle, int32_t padchar, int32_t dmlchar, int32_t rebuild) { return OK; }
int32_t ctdbUpdateResource(void *resource, void *data, int32_t size) { return OK; }
int32_t ctdbWriteRecord(void *Record) { return OK; }
int16_t ctSetCommProtocolOption(int16_t option, const char *text) { return OK; }
int32_t ctSQLImportTable(CTSQLIMP_OPTS pctsqlimpopts) { return OK; }
int32_t cttestfunc(void) { return OK; }
int32_t ctThrdAttach(void) { return OK; }
int32_t ctThrdDetach(void) { return OK; }
int32_t ctThrdInit(int32_t NumThreads, int32_t Mode, void *cfg) { return OK; }
int32_t STPSRVX(const char *userName, const char *password, const char *servername, int32_t waittime)
{
	return OK;
}
int32_t SYSLOG(int16_t EvClass, int32_t Event, uint8_t *buffer, int32_t len) { return OK; }

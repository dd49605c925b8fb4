-- Setup of the SQL server stand-in, run each time it starts: the server's catalog (schema admin)
-- and its built-in procedures, as views and functions over PostgreSQL's own catalog, with the
-- columns the client code reads. A client user is a schema; admin also owns the catalog.
-- Blocks are separated by lines holding only ";;"; each object is dropped and made anew, so a
-- changed definition takes effect on the next start.

CREATE SCHEMA IF NOT EXISTS admin
;;
-- Tables and views: T table, V view, S system table (the catalog itself).
DROP VIEW IF EXISTS admin.systables CASCADE;
CREATE VIEW admin.systables AS
SELECT n.nspname::varchar AS owner, c.relname::varchar AS tbl,
       CASE WHEN n.nspname = 'admin' THEN 'S' WHEN c.relkind = 'v' THEN 'V' ELSE 'T' END::char(1) AS tbltype
FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace
WHERE c.relkind IN ('r', 'v', 'p')
  AND n.nspname NOT IN ('pg_catalog', 'information_schema') AND n.nspname NOT LIKE 'pg_toast%'
;;
-- Who may use a table: its owner, and public where PostgreSQL grants to PUBLIC.
DROP VIEW IF EXISTS admin.systabauth CASCADE;
CREATE VIEW admin.systabauth AS
SELECT t.owner AS tblowner, t.tbl, t.owner AS grantee FROM admin.systables t
UNION
SELECT n.nspname::varchar, c.relname::varchar, 'public'::varchar
FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace
WHERE c.relkind IN ('r', 'v', 'p') AND has_table_privilege('public', c.oid, 'SELECT')
;;
-- Database rights: every user (schema); admin is the DBA.
DROP VIEW IF EXISTS admin.sysdbauth CASCADE;
CREATE VIEW admin.sysdbauth AS
SELECT n.nspname::varchar AS grantee,
       CASE WHEN n.nspname = 'admin' THEN 'y' ELSE 'n' END::char(1) AS dba_acc
FROM pg_namespace n
WHERE n.nspname NOT IN ('pg_catalog', 'information_schema', 'public') AND n.nspname NOT LIKE 'pg_%'
;;
-- Columns: width is the length of character types and the precision of numeric;
-- nullflag N marks NOT NULL; coltype is the server's type name.
DROP VIEW IF EXISTS admin.syscolumns CASCADE;
CREATE VIEW admin.syscolumns AS
SELECT n.nspname::varchar AS owner, c.relname::varchar AS tbl, a.attname::varchar AS col,
       a.attnum::integer AS id,
       CASE WHEN t.typname IN ('varchar', 'bpchar') AND a.atttypmod > 0 THEN a.atttypmod - 4
            WHEN t.typname = 'numeric' AND a.atttypmod > 0 THEN (a.atttypmod - 4) >> 16
            WHEN t.typname = 'numeric' THEN 32
            WHEN t.typlen > 0 THEN t.typlen
            ELSE 2000 END AS width,
       CASE WHEN t.typname = 'numeric' AND a.atttypmod > 0 THEN (a.atttypmod - 4) & 65535 ELSE 0 END AS scale,
       pg_get_expr(d.adbin, d.adrelid)::varchar AS dflt_value,
       CASE WHEN a.attnotnull THEN 'N' ELSE 'Y' END::char(1) AS nullflag,
       CASE t.typname WHEN 'int2' THEN 'smallint' WHEN 'int4' THEN 'integer' WHEN 'int8' THEN 'bigint'
            WHEN 'float4' THEN 'real' WHEN 'float8' THEN 'float' WHEN 'numeric' THEN 'numeric'
            WHEN 'bool' THEN 'bit' WHEN 'bpchar' THEN 'char' WHEN 'bytea' THEN 'lvarbinary'
            WHEN 'date' THEN 'date' WHEN 'time' THEN 'time' WHEN 'timestamp' THEN 'timestamp'
            WHEN 'timestamptz' THEN 'timestamp' ELSE 'varchar' END::varchar AS coltype,
       pg_encoding_to_char(db.encoding)::varchar AS charset
FROM pg_attribute a
JOIN pg_class c ON c.oid = a.attrelid
JOIN pg_namespace n ON n.oid = c.relnamespace
JOIN pg_type t ON t.oid = a.atttypid
JOIN pg_database db ON db.datname = current_database()
LEFT JOIN pg_attrdef d ON d.adrelid = a.attrelid AND d.adnum = a.attnum
WHERE a.attnum > 0 AND NOT a.attisdropped AND c.relkind IN ('r', 'v', 'p')
  AND n.nspname NOT IN ('pg_catalog', 'information_schema') AND n.nspname NOT LIKE 'pg_toast%'
;;
-- Table constraints: P primary key, U unique, F foreign key, C check.
DROP VIEW IF EXISTS admin.sys_tbl_constrs CASCADE;
CREATE VIEW admin.sys_tbl_constrs AS
SELECT n.nspname::varchar AS owner, c.relname::varchar AS tblname, k.conname::varchar AS cnstrname,
       upper(k.contype::text)::char(1) AS cnstrtype
FROM pg_constraint k JOIN pg_class c ON c.oid = k.conrelid JOIN pg_namespace n ON n.oid = c.relnamespace
WHERE k.contype IN ('p', 'u', 'f', 'c')
;;
-- The columns of each key constraint, in key order.
DROP VIEW IF EXISTS admin.sys_keycol_usage CASCADE;
CREATE VIEW admin.sys_keycol_usage AS
SELECT n.nspname::varchar AS owner, c.relname::varchar AS tblname, k.conname::varchar AS cnstrname,
       a.attname::varchar AS colname, u.pos::integer AS colposition
FROM pg_constraint k
JOIN pg_class c ON c.oid = k.conrelid
JOIN pg_namespace n ON n.oid = c.relnamespace
CROSS JOIN LATERAL unnest(k.conkey) WITH ORDINALITY AS u(attnum, pos)
JOIN pg_attribute a ON a.attrelid = k.conrelid AND a.attnum = u.attnum
WHERE k.contype IN ('p', 'u', 'f')
;;
-- The server's version: text, major, minor, revision and the date (yyMMdd) it started.
DROP FUNCTION IF EXISTS admin.fc_get_server_version() CASCADE;
CREATE FUNCTION admin.fc_get_server_version()
RETURNS TABLE (version varchar, major integer, minor integer, revision integer, build varchar)
LANGUAGE sql STABLE AS $$
  SELECT version()::varchar,
         current_setting('server_version_num')::integer / 10000,
         current_setting('server_version_num')::integer / 100 % 100,
         current_setting('server_version_num')::integer % 100,
         to_char(pg_postmaster_start_time(), 'YYMMDD')::varchar
$$

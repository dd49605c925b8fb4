-- Setup of the SQL server stand-in, run each time it starts: the server's catalog (schema admin)
-- and its built-in procedures, as views and functions over PostgreSQL's own catalog, with the
-- columns the client code reads. A client user is a schema; admin also owns the catalog.
-- Blocks are separated by lines holding only ";;"; each object is dropped and made anew, so a
-- changed definition takes effect on the next start.

CREATE SCHEMA IF NOT EXISTS admin
;;
-- Tables and views: T table, V view, S system table (the catalog itself: admin's sys views and
-- tables); Y/N whether the table has a primary key, foreign key, check and unique constraint; id in
-- the order of their making. A synonym (a view marked as one) is no table.
DROP VIEW IF EXISTS admin.systables CASCADE;
CREATE VIEW admin.systables AS
SELECT n.nspname::varchar AS owner, c.relname::varchar AS tbl,
       CASE WHEN n.nspname = 'admin' AND c.relname LIKE 'sys%' THEN 'S' WHEN c.relkind = 'v' THEN 'V' ELSE 'T' END::char(1) AS tbltype,
       CASE WHEN EXISTS (SELECT 1 FROM pg_constraint k WHERE k.conrelid = c.oid AND k.contype = 'p') THEN 'Y' ELSE 'N' END::char(1) AS has_pcnstrs,
       CASE WHEN EXISTS (SELECT 1 FROM pg_constraint k WHERE k.conrelid = c.oid AND k.contype = 'f') THEN 'Y' ELSE 'N' END::char(1) AS has_fcnstrs,
       CASE WHEN EXISTS (SELECT 1 FROM pg_constraint k WHERE k.conrelid = c.oid AND k.contype = 'c') THEN 'Y' ELSE 'N' END::char(1) AS has_ccnstrs,
       CASE WHEN EXISTS (SELECT 1 FROM pg_constraint k WHERE k.conrelid = c.oid AND k.contype = 'u') THEN 'Y' ELSE 'N' END::char(1) AS has_ucnstrs,
       ''::varchar AS tbl_attrib, c.oid::integer AS id
FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace
WHERE c.relkind IN ('r', 'v', 'p')
  AND n.nspname NOT IN ('pg_catalog', 'information_schema') AND n.nspname NOT LIKE 'pg_toast%'
  AND coalesce(obj_description(c.oid, 'pg_class'), '') NOT IN ('synonym', 'public synonym')
;;
-- Who may use a table (or run a procedure): its owner, with every right, and each grantee of
-- PostgreSQL's grants (public included); a right is 'y', 'g' when held with the grant option,
-- or '' when not held.
DROP VIEW IF EXISTS admin.systabauth CASCADE;
CREATE VIEW admin.systabauth AS
SELECT t.owner AS tblowner, t.tbl, t.owner AS grantee, 'y'::varchar AS sel, 'y'::varchar AS ins,
       'y'::varchar AS del, 'y'::varchar AS upd, 'y'::varchar AS ndx, 'y'::varchar AS alt, 'y'::varchar AS exe
FROM admin.systables t
UNION ALL
SELECT n.nspname::varchar, c.relname::varchar,
       CASE WHEN a.grantee = 0 THEN 'public' ELSE pg_get_userbyid(a.grantee) END::varchar,
       max(CASE WHEN a.privilege_type = 'SELECT' THEN r.held ELSE '' END)::varchar,
       max(CASE WHEN a.privilege_type = 'INSERT' THEN r.held ELSE '' END)::varchar,
       max(CASE WHEN a.privilege_type = 'DELETE' THEN r.held ELSE '' END)::varchar,
       max(CASE WHEN a.privilege_type = 'UPDATE' THEN r.held ELSE '' END)::varchar,
       max(CASE WHEN a.privilege_type = 'REFERENCES' THEN r.held ELSE '' END)::varchar,
       max(CASE WHEN a.privilege_type = 'TRIGGER' THEN r.held ELSE '' END)::varchar, ''::varchar
FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace
CROSS JOIN LATERAL aclexplode(c.relacl) a
CROSS JOIN LATERAL (SELECT CASE WHEN a.is_grantable THEN 'g' ELSE 'y' END AS held) r
WHERE c.relkind IN ('r', 'v', 'p') AND a.grantee <> c.relowner
  AND n.nspname NOT IN ('pg_catalog', 'information_schema') AND n.nspname NOT LIKE 'pg_toast%'
GROUP BY n.nspname, c.relname, a.grantee
UNION ALL
SELECT n.nspname::varchar, p.proname::varchar,
       CASE WHEN a.grantee = 0 THEN 'public' ELSE pg_get_userbyid(a.grantee) END::varchar,
       '', '', '', '', '', '', 'y'
FROM pg_proc p JOIN pg_namespace n ON n.oid = p.pronamespace
CROSS JOIN LATERAL aclexplode(p.proacl) a
WHERE a.privilege_type = 'EXECUTE' AND a.grantee <> p.proowner
  AND n.nspname NOT IN ('pg_catalog', 'information_schema')
;;
-- The database rights a user is granted (GRANT DBA / RESOURCE TO user): roles of the cluster.
DO $$
BEGIN
  IF NOT EXISTS (SELECT 1 FROM pg_roles WHERE rolname = 'dba') THEN
    CREATE ROLE dba NOLOGIN;
  END IF;
  IF NOT EXISTS (SELECT 1 FROM pg_roles WHERE rolname = 'resource') THEN
    CREATE ROLE resource NOLOGIN;
  END IF;
END
$$
;;
-- Database rights: every user (schema); admin is the DBA, the others as their role is granted.
DROP VIEW IF EXISTS admin.sysdbauth CASCADE;
CREATE VIEW admin.sysdbauth AS
SELECT n.nspname::varchar AS grantee,
       CASE WHEN n.nspname = 'admin' OR pg_has_role(r.oid, 'dba', 'MEMBER') THEN 'y' ELSE 'n' END::char(1) AS dba_acc,
       CASE WHEN n.nspname = 'admin' OR pg_has_role(r.oid, 'resource', 'MEMBER') THEN 'y' ELSE 'n' END::char(1) AS res_acc
FROM pg_namespace n LEFT JOIN pg_roles r ON r.rolname = n.nspname AND NOT r.rolsuper
WHERE n.nspname NOT IN ('pg_catalog', 'information_schema', 'public') AND n.nspname NOT LIKE 'pg_%'
;;
-- A column's default as the server keeps it: a literal bare, its keywords (null, user, sysdate,
-- systime, systimestamp) for PostgreSQL's forms of them.
DROP FUNCTION IF EXISTS admin.fc_default(text) CASCADE;
CREATE FUNCTION admin.fc_default(e text)
RETURNS varchar
LANGUAGE sql IMMUTABLE AS $$
  SELECT CASE WHEN e ~* '^null(::.*)?$' THEN 'null'
              WHEN e ~ '^''.*''::[^'']+$' THEN replace(substring(e from '^''(.*)''::[^'']+$'), '''''', '''')
              WHEN upper(e) IN ('USER', 'CURRENT_USER') THEN 'user'
              WHEN upper(e) = 'CURRENT_DATE' THEN 'sysdate'
              WHEN upper(e) IN ('CURRENT_TIME', 'LOCALTIME') THEN 'systime'
              WHEN upper(e) IN ('CURRENT_TIMESTAMP', 'LOCALTIMESTAMP', 'NOW()') THEN 'systimestamp'
              ELSE e END::varchar
$$
;;
-- Columns: width is the length of character types and the precision of numeric;
-- nullflag N marks NOT NULL; coltype is the server's type name (a domain of admin's by its own).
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
       admin.fc_default(pg_get_expr(d.adbin, d.adrelid)) AS dflt_value,
       CASE WHEN a.attnotnull THEN 'N' ELSE 'Y' END::char(1) AS nullflag,
       CASE WHEN t.typtype = 'd' AND t.typnamespace = 'admin'::regnamespace THEN t.typname
            ELSE CASE t.typname WHEN 'int2' THEN 'smallint' WHEN 'int4' THEN 'integer' WHEN 'int8' THEN 'bigint'
            WHEN 'float4' THEN 'real' WHEN 'float8' THEN 'float' WHEN 'numeric' THEN 'numeric'
            WHEN 'bool' THEN 'bit' WHEN 'bpchar' THEN 'char' WHEN 'bytea' THEN 'lvarbinary'
            WHEN 'date' THEN 'date' WHEN 'time' THEN 'time' WHEN 'timestamp' THEN 'timestamp'
            WHEN 'timestamptz' THEN 'timestamp' ELSE 'varchar' END END::varchar AS coltype,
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
-- Table constraints: P primary key, U unique, F foreign key, C check; the index of a key.
DROP VIEW IF EXISTS admin.sys_tbl_constrs CASCADE;
CREATE VIEW admin.sys_tbl_constrs AS
SELECT n.nspname::varchar AS owner, c.relname::varchar AS tblname, k.conname::varchar AS cnstrname,
       upper(k.contype::text)::char(1) AS cnstrtype, coalesce(ci.relname, '')::varchar AS idxname
FROM pg_constraint k JOIN pg_class c ON c.oid = k.conrelid JOIN pg_namespace n ON n.oid = c.relnamespace
LEFT JOIN pg_class ci ON ci.oid = k.conindid AND k.contype IN ('p', 'u')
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
;;
-- Identity columns (016's tree, records and export): the column id with its seed and increment.
DROP VIEW IF EXISTS admin.sysidentity CASCADE;
CREATE VIEW admin.sysidentity AS
SELECT s.schemaname::varchar AS owner, c.relname::varchar AS tbl, a.attnum::integer AS colid,
       s.start_value::bigint AS seed, s.increment_by::bigint AS incr
FROM pg_depend d
JOIN pg_class q ON q.oid = d.objid AND q.relkind = 'S'
JOIN pg_sequences s ON s.sequencename = q.relname AND s.schemaname = q.relnamespace::regnamespace::text
JOIN pg_class c ON c.oid = d.refobjid
JOIN pg_attribute a ON a.attrelid = d.refobjid AND a.attnum = d.refobjsubid
WHERE d.deptype IN ('a', 'i')
;;
-- Indexes, one row a key column: U unique, D duplicates allowed; idxorder A or D.
DROP VIEW IF EXISTS admin.sysindexes CASCADE;
CREATE VIEW admin.sysindexes AS
SELECT ni.nspname::varchar AS idxowner, ci.relname::varchar AS idxname,
       n.nspname::varchar AS tblowner, c.relname::varchar AS tbl,
       CASE WHEN x.indisunique THEN 'U' ELSE 'D' END::char(1) AS idxtype,
       a.attname::varchar AS colname, (u.pos - 1)::integer AS idxseq,
       CASE WHEN x.indoption[u.pos - 1] & 1 = 1 THEN 'D' ELSE 'A' END::char(1) AS idxorder,
       'n'::char(1) AS idxcompress, ''::varchar AS idxattrib
FROM pg_index x
JOIN pg_class ci ON ci.oid = x.indexrelid JOIN pg_namespace ni ON ni.oid = ci.relnamespace
JOIN pg_class c ON c.oid = x.indrelid JOIN pg_namespace n ON n.oid = c.relnamespace
CROSS JOIN LATERAL unnest(x.indkey::int2[]) WITH ORDINALITY AS u(attnum, pos)
JOIN pg_attribute a ON a.attrelid = x.indrelid AND a.attnum = u.attnum
WHERE n.nspname NOT IN ('pg_catalog', 'information_schema') AND n.nspname NOT LIKE 'pg_toast%'
;;
-- Views with their text.
DROP VIEW IF EXISTS admin.sysviews CASCADE;
CREATE VIEW admin.sysviews AS
SELECT schemaname::varchar AS owner, viewname::varchar AS viewname, definition::varchar AS viewtext
FROM pg_views WHERE schemaname NOT IN ('pg_catalog', 'information_schema')
;;
-- Procedures: stored (PostgreSQL procedures), udf (functions of a user), builtin (admin's).
DROP VIEW IF EXISTS admin.sysprocedures CASCADE;
CREATE VIEW admin.sysprocedures AS
SELECT n.nspname::varchar AS owner, p.proname::varchar AS proc_name,
       CASE WHEN n.nspname = 'admin' THEN 'builtin' WHEN p.prokind = 'p' THEN 'stored' ELSE 'udf' END::varchar AS proc_type,
       p.oid::integer AS proc_id, p.oid::integer AS rssid
FROM pg_proc p JOIN pg_namespace n ON n.oid = p.pronamespace
WHERE n.nspname NOT IN ('pg_catalog', 'information_schema') AND p.prokind IN ('f', 'p')
;;
-- Triggers: time B before or A after; event I, U or D; R each row or S statement.
DROP VIEW IF EXISTS admin.systrigger CASCADE;
CREATE VIEW admin.systrigger AS
SELECT n.nspname::varchar AS owner, t.tgname::varchar AS triggername, c.relname::varchar AS tbl,
       n.nspname::varchar AS tblowner,
       CASE WHEN t.tgtype & 2 = 2 THEN 'B' ELSE 'A' END::char(1) AS trigger_time,
       CASE WHEN t.tgtype & 4 = 4 THEN 'I' WHEN t.tgtype & 8 = 8 THEN 'D' ELSE 'U' END::char(1) AS trigger_event,
       ''::varchar AS refers_to_old, ''::varchar AS refers_to_new,
       CASE WHEN t.tgtype & 1 = 1 THEN 'R' ELSE 'S' END::char(1) AS statement_or_row,
       t.tgfoid::integer AS rssid, t.oid::integer AS triggerid
FROM pg_trigger t JOIN pg_class c ON c.oid = t.tgrelid JOIN pg_namespace n ON n.oid = c.relnamespace
WHERE NOT t.tgisinternal
;;
-- The text of procedures (SP) and triggers (TP), in one piece.
DROP VIEW IF EXISTS admin.sysproctext CASCADE;
CREATE VIEW admin.sysproctext AS
SELECT 'SP'::varchar AS proc_type, p.oid::integer AS id, p.oid::integer AS rssid, 0 AS seq,
       pg_get_functiondef(p.oid)::varchar AS proc_text
FROM pg_proc p JOIN pg_namespace n ON n.oid = p.pronamespace
WHERE n.nspname NOT IN ('pg_catalog', 'information_schema') AND p.prokind IN ('f', 'p')
UNION ALL
SELECT 'TP', t.oid::integer, t.tgfoid::integer, 0, pg_get_triggerdef(t.oid)::varchar
FROM pg_trigger t WHERE NOT t.tgisinternal
;;
-- Synonyms: PostgreSQL has none, so a synonym is a view of its table marked by its comment
-- ('synonym', or 'public synonym' for one in admin's schema, which every session's search path
-- finds); its table is the one its view reads. ispublic is 1 for a public one (003's GetSchema
-- compares it with 1, 016 reads it as the text "1").
DROP VIEW IF EXISTS admin.syssynonyms CASCADE;
CREATE VIEW admin.syssynonyms AS
SELECT DISTINCT c.relname::varchar AS sname, n.nspname::varchar AS sowner, n.nspname::varchar AS screator,
       CASE WHEN obj_description(c.oid, 'pg_class') = 'public synonym' THEN 1 ELSE 0 END AS ispublic,
       ''::varchar AS sremdb, t.relname::varchar AS stbl, tn.nspname::varchar AS stblowner
FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace
JOIN pg_rewrite r ON r.ev_class = c.oid
JOIN pg_depend d ON d.classid = 'pg_rewrite'::regclass AND d.objid = r.oid
  AND d.refclassid = 'pg_class'::regclass AND d.refobjid <> c.oid
JOIN pg_class t ON t.oid = d.refobjid JOIN pg_namespace tn ON tn.oid = t.relnamespace
WHERE c.relkind = 'v' AND obj_description(c.oid, 'pg_class') IN ('synonym', 'public synonym')
;;
-- A name as the client writes it ([owner.]name, quoted or not), quoted for PostgreSQL.
DROP FUNCTION IF EXISTS admin.fc_quoted(varchar) CASCADE;
CREATE FUNCTION admin.fc_quoted(name varchar)
RETURNS text
LANGUAGE sql IMMUTABLE AS $$
  SELECT string_agg(quote_ident(p), '.' ORDER BY i) FROM unnest(parse_ident(name)) WITH ORDINALITY AS x(p, i)
$$
;;
-- CREATE [PUBLIC] SYNONYM s FOR t: the view of t, in the user's schema (or in admin's when public),
-- marked as a synonym.
DROP FUNCTION IF EXISTS admin.fc_create_synonym(varchar, varchar, boolean) CASCADE;
CREATE FUNCTION admin.fc_create_synonym(name varchar, target varchar, ispublic boolean)
RETURNS void
LANGUAGE plpgsql AS $$
DECLARE
  s text[] := parse_ident(name);
  v text := CASE WHEN ispublic THEN format('admin.%I', s[array_length(s, 1)]) ELSE admin.fc_quoted(name) END;
BEGIN
  EXECUTE format('CREATE VIEW %s AS SELECT * FROM %s', v, admin.fc_quoted(target));
  EXECUTE format('COMMENT ON VIEW %s IS %L', v, CASE WHEN ispublic THEN 'public synonym' ELSE 'synonym' END);
END
$$
;;
-- DROP [PUBLIC] SYNONYM s: the synonym's view (a public one's in admin's schema).
DROP FUNCTION IF EXISTS admin.fc_drop_synonym(varchar, boolean) CASCADE;
CREATE FUNCTION admin.fc_drop_synonym(name varchar, ispublic boolean)
RETURNS void
LANGUAGE plpgsql AS $$
DECLARE
  s text[] := parse_ident(name);
  sch text := CASE WHEN ispublic THEN 'admin' WHEN array_length(s, 1) > 1 THEN s[1] ELSE current_schema() END;
BEGIN
  IF coalesce(obj_description(to_regclass(format('%I.%I', sch, s[array_length(s, 1)])), 'pg_class'), '')
     <> (CASE WHEN ispublic THEN 'public synonym' ELSE 'synonym' END) THEN
    RAISE EXCEPTION 'synonym % does not exist', name;
  END IF;
  EXECUTE format('DROP VIEW %I.%I', sch, s[array_length(s, 1)]);
END
$$
;;
-- DROP TRIGGER o.n: PostgreSQL's trigger n of o's table that has it.
DROP FUNCTION IF EXISTS admin.fc_drop_trigger(varchar) CASCADE;
CREATE FUNCTION admin.fc_drop_trigger(name varchar)
RETURNS void
LANGUAGE plpgsql AS $$
DECLARE
  s text[] := parse_ident(name);
  sch text := CASE WHEN array_length(s, 1) > 1 THEN s[1] ELSE current_schema() END;
  tbl text;
BEGIN
  SELECT c.relname INTO tbl FROM pg_trigger t JOIN pg_class c ON c.oid = t.tgrelid JOIN pg_namespace n ON n.oid = c.relnamespace
  WHERE n.nspname = sch AND t.tgname = s[array_length(s, 1)] AND NOT t.tgisinternal;
  IF NOT FOUND THEN
    RAISE EXCEPTION 'trigger % does not exist', name;
  END IF;
  EXECUTE format('DROP TRIGGER %I ON %I.%I', s[array_length(s, 1)], sch, tbl);
END
$$
;;
-- The users with their rights, as 'Yes' or 'No'.
DROP FUNCTION IF EXISTS admin.fc_get_userlist() CASCADE;
CREATE FUNCTION admin.fc_get_userlist()
RETURNS TABLE (name varchar, dba varchar, resource varchar)
LANGUAGE sql STABLE AS $$
  SELECT grantee, CASE WHEN dba_acc = 'y' THEN 'Yes' ELSE 'No' END::varchar,
         CASE WHEN res_acc = 'y' THEN 'Yes' ELSE 'No' END::varchar
  FROM admin.sysdbauth ORDER BY grantee
$$
;;
-- The server's databases: PostgreSQL's, less its templates and its own.
DROP FUNCTION IF EXISTS admin.fc_get_dblist() CASCADE;
CREATE FUNCTION admin.fc_get_dblist()
RETURNS TABLE (name varchar)
LANGUAGE sql STABLE AS $$
  SELECT datname::varchar FROM pg_database WHERE NOT datistemplate AND datname <> 'postgres' ORDER BY datname
$$
;;
-- The database's format version (above 1: storage attributes are known).
DROP FUNCTION IF EXISTS admin.fc_db_version() CASCADE;
CREATE FUNCTION admin.fc_db_version()
RETURNS TABLE (version integer)
LANGUAGE sql STABLE AS $$ SELECT 2 $$
;;
-- The name of the client's machine, kept for the session.
DROP FUNCTION IF EXISTS admin.fc_set_nodename(varchar) CASCADE;
CREATE FUNCTION admin.fc_set_nodename(node varchar)
RETURNS void
LANGUAGE sql AS $$ SELECT set_config('veltalin.nodename', node, false); $$
;;
-- The server's own procedures (the admin schema's functions).
DROP FUNCTION IF EXISTS admin.fc_get_fcproclist() CASCADE;
CREATE FUNCTION admin.fc_get_fcproclist()
RETURNS TABLE (proc_name varchar)
LANGUAGE sql STABLE AS $$
  SELECT proc_name FROM admin.sysprocedures WHERE proc_type = 'builtin' ORDER BY proc_name
$$
;;
-- ALTER TABLE t MODIFY c type [NOT NULL] [DEFAULT d]: the column's type (changed only when it
-- differs, since PostgreSQL keeps the type of a column that a view, such as a synonym, reads), its
-- NOT NULL and its default as given.
DROP FUNCTION IF EXISTS admin.fc_modify_column(varchar, varchar, varchar, boolean, varchar) CASCADE;
CREATE FUNCTION admin.fc_modify_column(tbl varchar, col varchar, coltype varchar, not_null boolean, dflt varchar)
RETURNS void
LANGUAGE plpgsql AS $$
DECLARE
  rel regclass := admin.fc_quoted(tbl)::regclass;
  c text := (parse_ident(col))[1];
  cmd text := format('ALTER TABLE %s ALTER COLUMN %I ', rel, c);
BEGIN
  EXECUTE format('CREATE TEMP TABLE fc_modify (c %s)', coltype);
  IF (SELECT format_type(atttypid, atttypmod) FROM pg_attribute WHERE attrelid = 'fc_modify'::regclass AND attnum = 1) IS DISTINCT FROM
     (SELECT format_type(atttypid, atttypmod) FROM pg_attribute WHERE attrelid = rel AND attname = c) THEN
    EXECUTE cmd || 'DROP DEFAULT';
    EXECUTE cmd || format('TYPE %s USING CAST(%I AS %s)', coltype, c, coltype);
  END IF;
  DROP TABLE fc_modify;
  EXECUTE cmd || CASE WHEN not_null THEN 'SET NOT NULL' ELSE 'DROP NOT NULL' END;
  EXECUTE cmd || CASE WHEN dflt IS NULL THEN 'DROP DEFAULT' ELSE 'SET DEFAULT ' || dflt END;
END
$$
;;
-- The server's long, tiny and binary types (a table the import creates uses them); binary(n) and
-- varbinary(n) are made without their length, which a domain can't take.
DO $$
DECLARE
  d text[];
BEGIN
  FOREACH d SLICE 1 IN ARRAY ARRAY[['lvarchar', 'text'], ['lvarbinary', 'bytea'], ['tinyint', 'smallint'],
    ['binary', 'bytea'], ['varbinary', 'bytea'], ['clob', 'text'], ['blob', 'bytea']] LOOP
    IF NOT EXISTS (SELECT 1 FROM pg_type t JOIN pg_namespace n ON n.oid = t.typnamespace WHERE n.nspname = 'admin' AND t.typname = d[1]) THEN
      EXECUTE format('CREATE DOMAIN admin.%I AS %s', d[1], d[2]);
    END IF;
  END LOOP;
END
$$

;;
-- Foreign keys: the referenced table's key constraint, and the delete rule (C cascade, R restrict).
DROP VIEW IF EXISTS admin.sys_ref_constrs CASCADE;
CREATE VIEW admin.sys_ref_constrs AS
SELECT n.nspname::varchar AS owner, c.relname::varchar AS tblname, k.conname::varchar AS cnstrname,
       rn.nspname::varchar AS refowner, rk.conname::varchar AS refcnstrname, rc.relname::varchar AS reftblname,
       CASE k.confdeltype WHEN 'c' THEN 'C' ELSE 'R' END::char(1) AS deleterule
FROM pg_constraint k
JOIN pg_class c ON c.oid = k.conrelid JOIN pg_namespace n ON n.oid = c.relnamespace
JOIN pg_class rc ON rc.oid = k.confrelid JOIN pg_namespace rn ON rn.oid = rc.relnamespace
JOIN pg_constraint rk ON rk.conrelid = k.confrelid AND rk.contype IN ('p', 'u') AND rk.conkey = k.confkey
WHERE k.contype = 'f'
;;
-- Check constraints with their clause, and the columns a check uses.
DROP VIEW IF EXISTS admin.sys_chk_constrs CASCADE;
CREATE VIEW admin.sys_chk_constrs AS
SELECT n.nspname::varchar AS owner, c.relname::varchar AS tblname, k.conname::varchar AS cnstrname,
       regexp_replace(pg_get_constraintdef(k.oid), '^CHECK \((.*)\)$', '\1')::varchar AS chkclause
FROM pg_constraint k JOIN pg_class c ON c.oid = k.conrelid JOIN pg_namespace n ON n.oid = c.relnamespace
WHERE k.contype = 'c'
;;
DROP VIEW IF EXISTS admin.sys_chkcol_usage CASCADE;
CREATE VIEW admin.sys_chkcol_usage AS
SELECT n.nspname::varchar AS owner, c.relname::varchar AS tblname, k.conname::varchar AS cnstrname,
       a.attname::varchar AS colname
FROM pg_constraint k JOIN pg_class c ON c.oid = k.conrelid JOIN pg_namespace n ON n.oid = c.relnamespace
CROSS JOIN LATERAL unnest(k.conkey) AS u(attnum)
JOIN pg_attribute a ON a.attrelid = k.conrelid AND a.attnum = u.attnum
WHERE k.contype = 'c'
;;
-- A new database is made from a second session (CREATE DATABASE can't run in the statement's
-- transaction): dblink, as the cluster's superuser over the local socket.
CREATE EXTENSION IF NOT EXISTS dblink SCHEMA admin
;;
DROP FUNCTION IF EXISTS admin.fc_create_db(varchar) CASCADE;
CREATE FUNCTION admin.fc_create_db(name varchar)
RETURNS void
LANGUAGE sql AS $$
  SELECT admin.dblink_exec('dbname=postgres user=postgres',
         'CREATE DATABASE ' || quote_ident(name) || ' OWNER ' || quote_ident(current_user));
$$
;;
-- An existing database is added when PostgreSQL has it.
DROP FUNCTION IF EXISTS admin.fc_add_db(varchar) CASCADE;
CREATE FUNCTION admin.fc_add_db(name varchar)
RETURNS void
LANGUAGE plpgsql AS $$
BEGIN
  IF NOT EXISTS (SELECT 1 FROM pg_database WHERE datname = name) THEN
    RAISE EXCEPTION 'database % does not exist', name;
  END IF;
END
$$
;;
-- The case unquoted names are kept in (016's keep-alive calls it): PostgreSQL folds them to lower.
DROP FUNCTION IF EXISTS admin.sql_get_idcase() CASCADE;
CREATE FUNCTION admin.sql_get_idcase()
RETURNS TABLE (idcase varchar)
LANGUAGE sql IMMUTABLE AS $$ SELECT 'lower'::varchar $$
;;
-- The arguments of each procedure (in, out, inout) and its result columns (result), in order,
-- with the server's type names (GetSchema's ProcedureParameters).
DROP VIEW IF EXISTS admin.sysproccolumns CASCADE;
CREATE VIEW admin.sysproccolumns AS
SELECT p.oid::integer AS proc_id, COALESCE(NULLIF(a.name, ''), 'arg' || a.id)::varchar AS col, a.id::integer AS id,
       CASE a.mode WHEN 'o' THEN 'out' WHEN 'b' THEN 'inout' WHEN 't' THEN 'result' ELSE 'in' END::varchar AS argtype,
       CASE WHEN t.typlen > 0 THEN t.typlen ELSE 2000 END AS width, 0 AS scale,
       CASE t.typname WHEN 'int2' THEN 'smallint' WHEN 'int4' THEN 'integer' WHEN 'int8' THEN 'bigint'
            WHEN 'float4' THEN 'real' WHEN 'float8' THEN 'float' WHEN 'numeric' THEN 'numeric'
            WHEN 'bool' THEN 'bit' WHEN 'bpchar' THEN 'char' WHEN 'bytea' THEN 'lvarbinary'
            WHEN 'date' THEN 'date' WHEN 'time' THEN 'time' WHEN 'timestamp' THEN 'timestamp'
            WHEN 'timestamptz' THEN 'timestamp' ELSE 'varchar' END::varchar AS datatype
FROM pg_proc p
CROSS JOIN LATERAL unnest(COALESCE(p.proallargtypes, p.proargtypes::oid[]),
                          COALESCE(p.proargmodes, array_fill('i'::"char", ARRAY[p.pronargs])),
                          COALESCE(p.proargnames, array_fill(''::text, ARRAY[p.pronargs])))
     WITH ORDINALITY AS a(typ, mode, name, id)
JOIN pg_type t ON t.oid = a.typ
WHERE p.oid IN (SELECT proc_id FROM admin.sysprocedures)
;;
-- The server's count(*) gives an integer: found before PostgreSQL's own, as each session's
-- search path puts this schema before pg_catalog.
DROP AGGREGATE IF EXISTS admin.count(*);
CREATE AGGREGATE admin.count(*) (SFUNC = int4inc, STYPE = integer, INITCOND = '0')
;;
-- The rowid (ctid) of the last row the session inserted: the stand-in keeps it after each insert.
DROP FUNCTION IF EXISTS admin.last_rowid() CASCADE;
CREATE FUNCTION admin.last_rowid()
RETURNS varchar
LANGUAGE sql STABLE AS $$ SELECT current_setting('veltalin.last_rowid', true)::varchar $$
;;
-- The users made by CREATE USER in this database, with the password each logs on with (a system
-- table, kept across starts).
CREATE TABLE IF NOT EXISTS admin.sysusers (name varchar PRIMARY KEY, password varchar NOT NULL)
;;
-- CREATE USER u IDENTIFIED BY 'p': a role of the cluster, with its password, the user's schema
-- and its log-on in this database.
DROP FUNCTION IF EXISTS admin.fc_create_user(varchar, varchar) CASCADE;
CREATE FUNCTION admin.fc_create_user(name varchar, password varchar)
RETURNS void
LANGUAGE plpgsql AS $$
DECLARE
  u text := (parse_ident(name))[1];
BEGIN
  IF NOT EXISTS (SELECT 1 FROM pg_roles WHERE rolname = u) THEN
    EXECUTE format('CREATE ROLE %I LOGIN PASSWORD %L', u, password);
  END IF;
  EXECUTE format('CREATE SCHEMA %I', u);
  INSERT INTO admin.sysusers VALUES (u, password) ON CONFLICT ON CONSTRAINT sysusers_pkey DO UPDATE SET password = excluded.password;
END
$$
;;
-- EXPLAIN PLAN INTO t [SET STATEMENT_ID = 's'] FOR q: PostgreSQL's plan of q written into the plan
-- table t (made when missing), one row a step, parents first (node ids in pre-order below a
-- project step), the step names as the plan graph reads them. Without an id the statement gets
-- 'qep' and the time, so the newest sorts last. Returns the statement id.
DROP FUNCTION IF EXISTS admin.fc_explain_plan(varchar, varchar, varchar) CASCADE;
CREATE FUNCTION admin.fc_explain_plan(target varchar, stmt varchar, query varchar)
RETURNS varchar
LANGUAGE plpgsql AS $$
DECLARE
  tbl text;
  plan json;
  sid varchar := coalesce(stmt, 'qep' || to_char(clock_timestamp(), 'YYYYMMDDHH24MISSUS'));
BEGIN
  tbl := admin.fc_quoted(target);
  EXECUTE 'CREATE TABLE IF NOT EXISTS ' || tbl || ' (stmt_id varchar(32), query_id varchar(32), ' ||
    'query_stmt varchar(4000), node_type varchar(64), node_id integer, parent_id integer, ' ||
    'is_supportive char(1), cost real, cardinality real, node_info varchar(1000), child_number integer)';
  EXECUTE 'EXPLAIN (FORMAT JSON) ' || query INTO plan;
  EXECUTE 'INSERT INTO ' || tbl || ' SELECT $1, $1, $2, ''project'', 1, 0, ''N'', $3, $4, '''', 0' ||
    ' UNION ALL ' ||
    'SELECT $1, $1, $2, step, id, coalesce(parent, 1), ''N'', cost, card, info, 0 FROM (' ||
    ' WITH RECURSIVE n(node, path) AS (' ||
    '   SELECT $5::json, ARRAY[1]' ||
    '   UNION ALL SELECT c.value, n.path || c.i::integer FROM n, json_array_elements(n.node->''Plans'') WITH ORDINALITY c(value, i))' ||
    ' SELECT CASE WHEN t ~ ''(Seq|Sample|Foreign|Function|Values|CTE|Subquery|Tid) Scan'' THEN ''table scan''' ||
    '   WHEN t ~ ''(Index|Bitmap).* Scan'' THEN ''index scan''' ||
    '   WHEN t IN (''Nested Loop'', ''Hash Join'', ''Merge Join'') THEN ''join''' ||
    '   WHEN t LIKE ''%Sort'' THEN ''sort in temp''' ||
    '   WHEN t = ''Hash'' THEN ''hash''' ||
    '   WHEN t IN (''Aggregate'', ''Group'', ''WindowAgg'') THEN ''group by''' ||
    '   WHEN t = ''Unique'' THEN ''distinct''' ||
    '   WHEN t IN (''Append'', ''Merge Append'') THEN ''union''' ||
    '   WHEN t = ''SetOp'' AND node->>''Command'' LIKE ''Except%'' THEN ''minus''' ||
    '   WHEN t = ''SetOp'' THEN ''intersect''' ||
    '   WHEN node->>''Filter'' IS NOT NULL THEN ''restrict'' ELSE ''project'' END AS step,' ||
    '   1 + rank() OVER (ORDER BY path) AS id,' ||
    '   1 + (SELECT count(*) FROM n p WHERE p.path <= n.path[1:array_length(n.path, 1) - 1]) AS parent,' ||
    '   (node->>''Total Cost'')::real AS cost, (node->>''Plan Rows'')::real AS card,' ||
    '   coalesce(node->>''Relation Name'', node->>''Index Name'', t) AS info' ||
    ' FROM n, LATERAL (SELECT n.node->>''Node Type'') s(t)) steps'
    USING sid, query, (plan->0->'Plan'->>'Total Cost')::real, (plan->0->'Plan'->>'Plan Rows')::real, plan->0->'Plan';
  RETURN sid;
END
$$
;;
-- The steps of a statement's plan (the plan tab's grid); width is the client's text width.
DROP FUNCTION IF EXISTS admin.access_get_qep(varchar, varchar, varchar, integer) CASCADE;
CREATE FUNCTION admin.access_get_qep(owner varchar, tbl varchar, stmt varchar, width integer)
RETURNS TABLE (node_id integer, parent_id integer, node_type varchar, cost real, cardinality real, node_info varchar)
LANGUAGE plpgsql AS $$
BEGIN
  RETURN QUERY EXECUTE format('SELECT node_id, parent_id, node_type, cost, cardinality, left(node_info, $2)::varchar ' ||
    'FROM %I.%I WHERE stmt_id = $1 ORDER BY node_id', owner, tbl) USING stmt, width;
END
$$

-- Stand-in for the Oracle server: Oracle built-ins that MariaDB's Oracle mode lacks, as stored
-- functions, and the schema-qualified names that src/ reads (telrora.*, shangx.*).
set sql_mode = 'ORACLE,EMPTY_STRING_IS_NULL';
delimiter //
create or replace function trunc(d datetime) return datetime deterministic
as begin return cast(d as date); end //
-- Like Oracle, a text without the format's separators ('20240506' for 'yyyy-mm-dd') is read too.
create or replace function to_date(t varchar2, fmt varchar2) return datetime deterministic
as
  f varchar2(100) := replace(replace(replace(replace(replace(replace(lower(fmt),
    'yyyy', '%Y'), 'mm', '%m'), 'dd', '%d'), 'hh24', '%H'), 'mi', '%i'), 'ss', '%s');
begin
  return nvl(str_to_date(t, f), str_to_date(t, replace(replace(replace(replace(f, '-', ''), '/', ''), ':', ''), ' ', '')));
end //
delimiter ;

-- Oracle's session views over MariaDB's own session list: sid and serial# are the connection id,
-- program and process are what the client announced when it connected.
create or replace view v$session as
select p.id as sid, p.id as "serial#", sysdate() - interval p.time second as logon_time, p.state as event,
       (select attr_value from performance_schema.session_connect_attrs a where a.processlist_id = p.id and a.attr_name = '_pid') as process,
       substring_index(p.host, ':', 1) as machine, p.host as terminal,
       (select attr_value from performance_schema.session_connect_attrs a where a.processlist_id = p.id and a.attr_name = 'program_name') as program,
       'USER' as type
from information_schema.processlist p;
-- Sessions whose open transaction holds locks.
create or replace view v$locked_object as
select trx_mysql_thread_id as session_id from information_schema.innodb_trx where trx_rows_locked > 0 or trx_tables_locked > 0;

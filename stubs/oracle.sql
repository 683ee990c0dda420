-- Stand-in for the Oracle server: Oracle built-ins that MariaDB's Oracle mode lacks, as stored
-- functions, and the schema-qualified names that src/ reads (telrora.*, shangx.*).
set sql_mode = 'ORACLE,EMPTY_STRING_IS_NULL';
delimiter //
create or replace function trunc(d datetime) return datetime deterministic
as begin return cast(d as date); end //
create or replace function to_date(t varchar2, fmt varchar2) return datetime deterministic
as begin
  return str_to_date(t, replace(replace(replace(replace(replace(replace(lower(fmt),
    'yyyy', '%Y'), 'mm', '%m'), 'dd', '%d'), 'hh24', '%H'), 'mi', '%i'), 'ss', '%s'));
end //
delimiter ;

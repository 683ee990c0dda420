-- The project's database: tables, views and database functions that src/ reads and writes, in
-- MariaDB's Oracle mode (stubs/database.sh loads it after stubs/oracle.sql).
set sql_mode = 'ORACLE,EMPTY_STRING_IS_NULL';

delimiter //
-- The current date and time of the database server.
create or replace function kimdate return date
as begin return sysdate(); end //

-- One-way hash of a password; users.password holds its result.
create or replace function sf_set_password(p_password varchar2) return varchar2 deterministic
as begin return sha2(concat('components:', p_password), 256); end //

-- The next document number for a code: the code, the date and a counter that never repeats.
create or replace function sf_water_no(p_code varchar2) return varchar2
as
  n number(10);
begin
  insert into water_no(code, last_no) values(p_code, 1) on duplicate key update last_no = last_no + 1;
  select last_no into n from water_no where code = p_code;
  return p_code || to_char(sysdate(), 'yyyymmdd') || lpad(n, 4, '0');
end //
delimiter ;

create table water_no (
  code varchar2(50) primary key,
  last_no number(10)
);
create table acc_kind_1 (
  acc_kind_1_name varchar2(200),
  acc_kind_1_no varchar2(200),
  edit_date date,
  edit_emp varchar2(200),
  primary key (acc_kind_1_no)
);
create table acc_kind_2 (
  acc_kind_1_no varchar2(200),
  acc_kind_2_name varchar2(200),
  acc_kind_2_no varchar2(200),
  edit_date date,
  edit_emp varchar2(200),
  primary key (acc_kind_2_no)
);
create table acc_kind_3 (
  acc_kind_1_no varchar2(200),
  acc_kind_2_no varchar2(200),
  acc_kind_3_name varchar2(200),
  acc_kind_3_no varchar2(200),
  edit_date date,
  edit_emp varchar2(200),
  primary key (acc_kind_3_no)
);
create table billno_m (
  edit_date date,
  edit_emp varchar2(200),
  no varchar2(200),
  order_no varchar2(200),
  order_type varchar2(200),
  primary key (no)
);
create table branch (
  abbr_code varchar2(200),
  abbr_name varchar2(200),
  branch_no varchar2(200),
  copabbr varchar2(200),
  copaddr varchar2(200),
  copaddr_e varchar2(200),
  copfax varchar2(200),
  copnm varchar2(200),
  copnm_e varchar2(200),
  coptel varchar2(200),
  coptel_e varchar2(200),
  copzip varchar2(200),
  db_link varchar2(200),
  db_name varchar2(200),
  db_tns varchar2(200),
  db_usrid varchar2(200),
  export varchar2(200),
  ftp_dir varchar2(200),
  ftp_ip varchar2(200),
  "package" varchar2(200),
  process varchar2(200),
  produce varchar2(200),
  purchase varchar2(200),
  qc varchar2(200),
  sale_fax varchar2(200),
  sale_rate number(18,4),
  stk_fax varchar2(200),
  system_version varchar2(200),
  trade_fax varchar2(200),
  transport varchar2(200),
  version varchar2(200),
  primary key (branch_no)
);
create table branch_dlvaddr (
  branch_no varchar2(200),
  copaddr varchar2(200),
  copfax varchar2(200),
  coptel varchar2(200),
  copzip varchar2(200),
  kind_no varchar2(200)
);
create table car_mast (
  car_name varchar2(200),
  deli_kind varchar2(200),
  fee_kind varchar2(200),
  limit_weight number(18,4),
  remark varchar2(200),
  primary key (car_name)
);
create table chk_c (
  chk_date date,
  chk_no varchar2(200),
  process varchar2(200)
);
create table chk_d (
  chk_cost number(18,4),
  chk_no varchar2(200),
  chk_qty number(18,4),
  err_amount number(18,4),
  err_qty number(18,4),
  fin_no varchar2(200),
  pdc_0 varchar2(200),
  pdc_1 varchar2(200),
  pdc_2 varchar2(200),
  pdc_3 varchar2(200),
  pdc_4 varchar2(200),
  price number(18,4),
  reason varchar2(200),
  stk_qty number(18,4),
  store_no varchar2(200)
);
create table chk_m (
  approve_date date,
  approve_emp varchar2(200),
  chk_date date,
  chk_emp varchar2(200),
  chk_no varchar2(200),
  confirm_mark varchar2(200),
  edit_date date,
  edit_emp varchar2(200),
  remarks varchar2(200)
);
create table cst_loca (
  edit_date date,
  edit_emp varchar2(200),
  loca_name varchar2(200),
  loca_no varchar2(200),
  primary key (loca_no)
);
create table cst_mast (
  acco_no varchar2(200),
  allow varchar2(200),
  bank varchar2(200),
  basic_data varchar2(200),
  boss varchar2(200),
  boss_ext varchar2(200),
  boss_mobie varchar2(200),
  class varchar2(200),
  contact_ext1 varchar2(200),
  contact_man1 varchar2(200),
  contact_mobie1 varchar2(200),
  credit number(18,4),
  cst_abbr varchar2(200),
  cst_addr_1 varchar2(200),
  cst_addr_2 varchar2(200),
  cst_lname varchar2(200),
  cst_name varchar2(200),
  cst_no varchar2(200),
  cst_rebate number(18,4),
  currency date,
  dlv_days number(18,4),
  edit_date date,
  edit_emp varchar2(200),
  fax_no varchar2(200),
  first_dlv_date date,
  group_name varchar2(200),
  loca_no varchar2(200),
  rcv_days number(18,4),
  rcv_term varchar2(200),
  remark varchar2(200),
  reserve_days varchar2(200),
  sales_emp varchar2(200),
  stop varchar2(200),
  tax_addr varchar2(200),
  tax_data varchar2(200),
  tax_id varchar2(200),
  tax_name varchar2(200),
  tax_tel varchar2(200),
  tel_no1 varchar2(200),
  type_no varchar2(200),
  zip_code number(18,4),
  primary key (cst_no)
);
create table cst_mast_d (
  cst_no varchar2(200),
  dlv_addr varchar2(200)
);
create table cst_part (
  cst_no varchar2(200),
  edit_date date,
  edit_emp varchar2(200),
  fin_no varchar2(200),
  part_name varchar2(200),
  part_no varchar2(200),
  pdc_0 varchar2(200),
  pdc_1 varchar2(200),
  pdc_2 varchar2(200),
  pdc_3 varchar2(200),
  pdc_4 varchar2(200)
);
-- Parts of sample registrations; the rows of customer NTFC stand in a partition of their own.
create table cst_part_tmp (
  cst_no varchar2(200),
  fin_no varchar2(200),
  part_name varchar2(200),
  part_no varchar2(200),
  pdc_0 varchar2(200),
  pdc_1 varchar2(200),
  pdc_2 varchar2(200),
  pdc_3 varchar2(200),
  pdc_4 varchar2(200),
  edit_date date,
  edit_emp varchar2(200)
) partition by list columns(cst_no) (partition cst_part_ntfc values in ('NTFC'), partition cst_part_rest default);
-- Cst_Part.Insert_Rool writes the sample parts under this name.
create view cst_part_evvetia as select * from cst_part_tmp;
create table cst_quote_d (
  exp_date date,
  exp_price number(18,4),
  fin_no varchar2(200),
  order_no varchar2(200),
  pdc_0 varchar2(200),
  pdc_1 varchar2(200),
  pdc_2 varchar2(200),
  pdc_3 varchar2(200),
  pdc_4 varchar2(200),
  pdc_name varchar2(200),
  pdc_no varchar2(200),
  pdcinfo_name varchar2(200),
  process_days number(18,4),
  process_price number(18,4),
  process_qty number(18,4),
  quote_no varchar2(200),
  quote_price number(18,4),
  quote_qty number(18,4),
  r_pdc_1000_wt number(18,4),
  sale_days number(18,4),
  sheet_no varchar2(200),
  status varchar2(200),
  ven_no varchar2(200)
);
create table cst_quote_m (
  approve_comment varchar2(200),
  approve_date date,
  approve_emp varchar2(200),
  branch_no varchar2(200),
  confirm_mark varchar2(200),
  cst_contact varchar2(200),
  cst_fax varchar2(200),
  cst_no varchar2(200),
  cst_tel varchar2(200),
  inquery_count number(18,4),
  inquery_valid_days number(18,4),
  process_comment varchar2(200),
  process_date date,
  process_emp varchar2(200),
  quote_comment varchar2(200),
  quote_count number(18,4),
  quote_date date,
  quote_emp varchar2(200),
  quote_kind varchar2(200),
  quote_no varchar2(200),
  quote_valid_days number(18,4),
  remarks varchar2(200),
  req_date date,
  req_emp varchar2(200),
  sales_emp varchar2(200)
);
create table cst_retn_c (
  process varchar2(200),
  retn_date date,
  retn_no varchar2(200) not null
);
create table cst_retn_d (
  acc_kind_no varchar2(200),
  amount number(18,4),
  cost number(18,4),
  cost_amt number(18,4),
  dlv_no varchar2(200),
  fin_no varchar2(200),
  pdc_0 varchar2(200),
  pdc_1 varchar2(200),
  pdc_2 varchar2(200),
  pdc_3 varchar2(200),
  pdc_4 varchar2(200),
  price number(18,4),
  qty number(18,4),
  retn_no varchar2(200),
  store_no varchar2(200)
);
create table cst_retn_m (
  confirm_mark varchar2(200),
  cst_no varchar2(200),
  discard varchar2(200),
  dlv_date date,
  dlv_no varchar2(200),
  invoice_date date,
  invoice_no varchar2(200),
  remarks varchar2(200),
  req_no varchar2(200),
  retn_date date,
  retn_emp varchar2(200),
  retn_no varchar2(200),
  voucher_date date,
  voucher_no varchar2(200)
);
create table cst_type (
  edit_date date,
  edit_emp varchar2(200),
  type_name varchar2(200),
  type_no varchar2(200),
  primary key (type_no)
);
create table cust_account_a (
  adj_date date,
  amount number(18,4),
  checkout_date date,
  confirm_mark varchar2(200),
  cst_no varchar2(200),
  discard varchar2(200),
  dlv_date date,
  dlv_no varchar2(200),
  retn_date date,
  retn_no varchar2(200),
  sheet_no varchar2(200)
);
create table cust_account_d (
  account_state varchar2(200),
  amount number(18,4),
  check_mark varchar2(200),
  cst_no varchar2(200),
  date_time date,
  edit_emp varchar2(200),
  fee_mark varchar2(200),
  income_mark varchar2(200),
  ord_date date,
  pay_date date,
  sheet_no varchar2(200),
  sum_mark varchar2(200)
);
create table cust_account_h (
  cst_no varchar2(200),
  curr_adjust number(18,4),
  curr_income number(18,4),
  curr_occur number(18,4),
  curr_total number(18,4),
  last_total number(18,4),
  "year_month" varchar2(200)
);
create table cust_account_s (
  borrow number(18,4),
  check_out number(18,4),
  cst_no varchar2(200),
  edit_date date,
  edit_emp varchar2(200),
  income number(18,4),
  init_date date,
  invoice_init number(18,4),
  nocheck_out number(18,4),
  ready_init varchar2(200),
  receivable number(18,4),
  "return" number(18,4),
  start_date date,
  start_receivable number(18,4),
  sys_adj number(18,4),
  sys_init number(18,4),
  total number(18,4)
);
create table cust_invoice (
  amount number(18,4),
  cst_no varchar2(200),
  invoice_date date,
  invoice_mark varchar2(200),
  invoice_no varchar2(200),
  over_mark varchar2(200),
  sheet_no varchar2(200),
  voucher_date date,
  voucher_no varchar2(200)
);
create table deli_method (
  method_name varchar2(200),
  method_no varchar2(200),
  primary key (method_no)
);
create table department (
  deptname varchar2(200),
  deptno varchar2(200),
  primary key (deptno)
);
create table dept_section (
  deptno varchar2(200),
  sectname varchar2(200),
  sectno varchar2(200)
);
-- Employee.Insert leaves empno to the database.
create sequence employee_seq;
create table employee (
  boss varchar2(200),
  deptno varchar2(200),
  empnm varchar2(200),
  empno varchar2(200) default (nextval(employee_seq)),
  sectno varchar2(200),
  stpdt date,
  teamno varchar2(200),
  primary key (empno)
);
create table eom_stk (
  yyyy varchar2(4),
  mm varchar2(2),
  amount number(18,4),
  fin_no varchar2(200),
  pdc_0 varchar2(200),
  pdc_1 varchar2(200),
  pdc_2 varchar2(200),
  pdc_3 varchar2(200),
  pdc_4 varchar2(200),
  price number(18,4),
  qty number(18,4)
);
create table fin_mast (
  edit_date date,
  edit_emp varchar2(200),
  fin_id varchar2(200),
  fin_name_c varchar2(200),
  fin_name_e varchar2(200),
  fin_no varchar2(200),
  primary key (fin_no)
);
create table fin_out_fee (
  amount number(18,4),
  car_name varchar2(200),
  car_no varchar2(200),
  cost_amt number(18,4),
  cst_no varchar2(200),
  deli_fee varchar2(200),
  jin_li number(18,4),
  mao_li number(18,4),
  pay_date date,
  sheet_no varchar2(200)
);
create table fin_stk_d (
  amount number(18,4),
  cost number(18,4),
  cost_amt number(18,4),
  dlv_no varchar2(200),
  fin_no varchar2(200),
  kind_no number(10),
  pdc_0 varchar2(200),
  pdc_1 varchar2(200),
  pdc_2 varchar2(200),
  pdc_3 varchar2(200),
  pdc_4 varchar2(200),
  price number(18,4),
  qty number(18,4),
  retn_qty number(18,4) default 0,
  sale_cost number(18,4)
);
create table fin_stk_y (
  amount number(18,4),
  cost number(18,4),
  cost_amt number(18,4),
  dlv_no varchar2(200),
  fin_no varchar2(200),
  invo2 varchar2(200),
  invoice_code varchar2(200),
  invoice_no varchar2(200),
  kind_no number(10),
  pdc_0 varchar2(200),
  pdc_1 varchar2(200),
  pdc_2 varchar2(200),
  pdc_3 varchar2(200),
  pdc_4 varchar2(200),
  price number(18,4),
  qty number(18,4),
  retn_qty number(18,4) default 0,
  sale_cost number(18,4)
);
create table in_pro_c (
  in_date date,
  in_no varchar2(200),
  process varchar2(200)
);
create table in_pro_d (
  amount number(18,4),
  cost_amt number(18,4),
  fin_no varchar2(200),
  in_no varchar2(200),
  pdc_0 varchar2(200),
  pdc_1 varchar2(200),
  pdc_2 varchar2(200),
  pdc_3 varchar2(200),
  pdc_4 varchar2(200),
  qty number(18,4),
  store_no varchar2(200),
  weight number(18,4)
);
create table in_pro_m (
  confirm_mark varchar2(200),
  dlv_no varchar2(200),
  in_date date,
  in_no varchar2(200),
  invoice_no varchar2(200),
  remark varchar2(200),
  ven_dlv_no varchar2(200),
  ven_no varchar2(200),
  voucher_no varchar2(200)
);
create table in_stk_c (
  in_date date,
  in_no varchar2(200),
  process varchar2(200)
);
create table in_stk_d (
  amount number(18,4),
  dlv_no varchar2(200),
  fin_no varchar2(200),
  in_no varchar2(200),
  pdc_0 varchar2(200),
  pdc_1 varchar2(200),
  pdc_2 varchar2(200),
  pdc_3 varchar2(200),
  pdc_4 varchar2(200),
  price number(18,4),
  qty number(18,4),
  retn_qty number(18,4) default 0,
  stockup_qty number(18,4) default 0,
  store_no varchar2(200)
);
create table in_stk_m (
  confirm_mark varchar2(200),
  dlv_date date,
  dlv_no varchar2(200),
  in_date date,
  in_no varchar2(200),
  pay_date date,
  pur_no varchar2(200),
  remark varchar2(200),
  ven_dlv_no varchar2(200),
  ven_no varchar2(200),
  voucher_no varchar2(200)
);
create table infotable (
  confirm_mark varchar2(200),
  content varchar2(200),
  receive_date date,
  receive_emp varchar2(200),
  send_date date,
  send_emp varchar2(200),
  sheet_kind varchar2(200),
  sheet_no varchar2(200)
);
create table job (
  jobname varchar2(200),
  jobno varchar2(200),
  primary key (jobno)
);
create table job_power (
  jobno varchar2(200),
  prog_power varchar2(200)
);
create table loc_orde_d (
  cost number(18,4),
  dlvd_mark varchar2(200),
  dlvd_qty number(18,4) default 0,
  fin_no varchar2(200),
  kind_no number(10),
  move_date date,
  move_qty number(18,4),
  move_stock varchar2(200),
  order_no varchar2(200),
  order_qty number(18,4),
  pdc_0 varchar2(200),
  pdc_1 varchar2(200),
  pdc_2 varchar2(200),
  pdc_3 varchar2(200),
  pdc_4 varchar2(200),
  pdc_dlv_date date,
  pdc_no varchar2(200),
  price number(18,4),
  process_qty number(18,4),
  produce_qty number(18,4),
  purchase_qty number(18,4),
  quote_no varchar2(200),
  r_pdc_1000_kg number(18,4),
  remarks varchar2(200),
  retn_qty number(18,4) default 0,
  rsv_date date,
  rsv_qty number(18,4),
  sale_cost number(18,4),
  stockup_qty number(18,4) default 0
);
create table loc_orde_m (
  audit_user varchar2(200),
  confirm_mark varchar2(200),
  cst_no varchar2(200),
  cst_order_no varchar2(200),
  deli_fee varchar2(200),
  deli_method varchar2(200),
  destination varchar2(200),
  dlv_date date,
  dlv_days number(18,4),
  edit_date date,
  edit_emp varchar2(200),
  ord_date date,
  order_no varchar2(200),
  pass_credit varchar2(200),
  pay_days number(18,4),
  pay_ways varchar2(200),
  reason varchar2(200),
  remark varchar2(200)
);
create table mart_discount (
  fin_no varchar2(200),
  pdc_0 varchar2(200),
  pdc_1 varchar2(200),
  pdc_2 varchar2(200),
  pdc_3 varchar2(200),
  pdc_4 varchar2(200),
  sale_rate number(18,4)
);
create table menu_button (
  button_name varchar2(200),
  prog_power varchar2(200)
);
create table menu_prog (
  menu_layer varchar2(200),
  menu_name varchar2(200),
  prog_kind varchar2(200),
  prog_name varchar2(200),
  prog_power varchar2(200),
  prog_version varchar2(200)
);
create table out_gift_c (
  dlv_date date,
  dlv_no varchar2(200),
  process varchar2(200)
);
create table out_gift_d (
  cost number(18,4),
  cst_amt number(18,4),
  dlv_no varchar2(200),
  fin_no varchar2(200),
  pdc_0 varchar2(200),
  pdc_1 varchar2(200),
  pdc_2 varchar2(200),
  pdc_3 varchar2(200),
  pdc_4 varchar2(200),
  qty number(18,4),
  store_no varchar2(200)
);
create table out_gift_m (
  confirm_mark varchar2(200),
  dlv_date date,
  dlv_no varchar2(200),
  emp_no varchar2(200),
  req_label varchar2(200),
  req_name varchar2(200),
  req_no varchar2(200)
);
create table out_pro_c (
  dlv_date date,
  dlv_no varchar2(200),
  process varchar2(200)
);
create table out_pro_d (
  cost number(18,4),
  dlv_no varchar2(200),
  dlvd_mark varchar2(200),
  dlvd_qty number(18,4) default 0,
  fin_no varchar2(200),
  in_qty number(18,4) default 0,
  over_mark varchar2(200),
  pdc_0 varchar2(200),
  pdc_1 varchar2(200),
  pdc_2 varchar2(200),
  pdc_3 varchar2(200),
  pdc_4 varchar2(200),
  recv_qty number(18,4) default 0,
  retn_qty number(18,4) default 0,
  store_no varchar2(200)
);
create table out_pro_m (
  confirm_mark varchar2(200),
  destination varchar2(200),
  dlv_date date,
  dlv_no varchar2(200),
  pro_no varchar2(200),
  remarks varchar2(200),
  ven_no varchar2(200)
);
create table out_stk_c (
  dlv_date date,
  dlv_no varchar2(200),
  process varchar2(200)
);
create table out_stk_d (
  amount number(18,4),
  cost number(18,4),
  cost_amt number(18,4),
  dlv_no varchar2(200),
  fin_no varchar2(200),
  pdc_0 varchar2(200),
  pdc_1 varchar2(200),
  pdc_2 varchar2(200),
  pdc_3 varchar2(200),
  pdc_4 varchar2(200),
  price number(18,4),
  qty number(18,4),
  retn_qty number(18,4) default 0,
  sale_cost number(18,4),
  store_no varchar2(200)
);
create table out_stk_m (
  bonus_date date,
  checkout_date date,
  confirm_mark varchar2(200),
  cst_no varchar2(200),
  destination varchar2(200),
  discard varchar2(200),
  dlv_date date,
  dlv_no varchar2(200),
  invoice_date date,
  invoice_no varchar2(200),
  order_no varchar2(200),
  outstk_site varchar2(200),
  remarks varchar2(200),
  req_no varchar2(200),
  voucher_date date,
  voucher_no varchar2(200)
);
create table pdc_info (
  stkm_price number(18,4),
  acc_kind_no varchar2(200),
  barcode varchar2(200),
  box_per_keg number(18,4),
  buy_price number(18,4),
  edit_date date,
  edit_emp varchar2(200),
  fin_no varchar2(200),
  mart_rebate number(18,4),
  pdc_0 varchar2(200),
  pdc_1 varchar2(200),
  pdc_2 varchar2(200),
  pdc_3 varchar2(200),
  pdc_4 varchar2(200),
  pdc_part_no varchar2(200),
  pro_loss_rate number(18,4),
  procode varchar2(200),
  qty_per_box number(18,4),
  qty_per_wrap number(18,4),
  quote_price number(18,4),
  r_pdc_1000_wt number(18,4),
  safe_qty number(18,4),
  sale_qty number(18,4),
  sale_unit varchar2(200),
  stop_yn varchar2(200),
  unit varchar2(200),
  warp_down number(18,4),
  warp_up number(18,4)
);
create table pdc_kind (
  edit_date date,
  edit_emp varchar2(200),
  head_code varchar2(200),
  pdc_1 varchar2(200),
  pdc_code varchar2(200),
  pdc_name_c varchar2(200),
  pdc_name_e varchar2(200),
  pdc_name_g varchar2(200),
  pdc_name_iso varchar2(200),
  primary key (pdc_1)
);
create table pdc_process (
  new_fin_no varchar2(200),
  old_fin_no varchar2(200),
  pdc_0 varchar2(200),
  pdc_1 varchar2(200)
);
create table pdc_size (
  edit_date date,
  edit_emp varchar2(200),
  pdc_2 varchar2(200),
  pdc_3 varchar2(200),
  pdc_4 varchar2(200),
  pdc_size varchar2(200),
  pdc_size_e varchar2(200)
);
create table pro_retn_c (
  process varchar2(200),
  retn_date date,
  retn_no varchar2(200)
);
create table pro_retn_d (
  cost_amt number(18,4),
  fin_no varchar2(200),
  pdc_0 varchar2(200),
  pdc_1 varchar2(200),
  pdc_2 varchar2(200),
  pdc_3 varchar2(200),
  pdc_4 varchar2(200),
  qty number(18,4),
  retn_no varchar2(200),
  store_no varchar2(200)
);
create table pro_retn_m (
  confirm_mark varchar2(200),
  dlv_no varchar2(200),
  remarks varchar2(200),
  retn_date date,
  retn_no varchar2(200),
  ven_no varchar2(200)
);
create table process_d (
  dlvd_mark varchar2(200),
  dlvd_qty number(18,4) default 0,
  kind_no number(10),
  new_fin_no varchar2(200),
  new_pdc_3 varchar2(200),
  old_fin_no varchar2(200),
  old_pdc_3 varchar2(200),
  pdc_0 varchar2(200),
  pdc_1 varchar2(200),
  pdc_2 varchar2(200),
  pdc_4 varchar2(200),
  price number(18,4),
  price_kind varchar2(200),
  pro_no varchar2(200),
  pro_qty number(18,4),
  r_pdc_1000_kg number(18,4),
  stockup_qty number(18,4) default 0
);
create table process_m (
  approve_emp varchar2(200),
  confirm_mark varchar2(200),
  dlvd_addr varchar2(200),
  edit_date date,
  edit_emp varchar2(200),
  pro_date date,
  pro_emp varchar2(200),
  pro_no varchar2(200),
  remarks varchar2(200),
  retn_addr varchar2(200),
  retn_date date,
  ven_no varchar2(200)
);
create table purchase_d (
  fin_no varchar2(200),
  in_qty number(18,4) default 0,
  kind_no number(10),
  over_mark varchar2(200),
  pdc_0 varchar2(200),
  pdc_1 varchar2(200),
  pdc_2 varchar2(200),
  pdc_3 varchar2(200),
  pdc_4 varchar2(200),
  pdc_dlv_date date,
  price number(18,4),
  pur_no varchar2(200),
  pur_qty number(18,4),
  r_pdc_1000_kg number(18,4),
  recv_qty number(18,4) default 0,
  retn_qty number(18,4) default 0
);
create table purchase_m (
  approve_emp varchar2(200),
  confirm_mark varchar2(200),
  curr_no varchar2(200),
  deli_fee varchar2(200),
  deli_method varchar2(200),
  dlv_addr varchar2(200),
  dlv_date date,
  edit_date date,
  edit_emp varchar2(200),
  pay_ways varchar2(200),
  pur_date date,
  pur_emp varchar2(200),
  pur_no varchar2(200),
  remark varchar2(200),
  ven_no varchar2(200)
);
create table req_cret_d (
  amount number(18,4),
  app_qty number(18,4),
  chk_qty number(18,4),
  cost number(18,4),
  cost_amt number(18,4),
  fin_no varchar2(200),
  pdc_0 varchar2(200),
  pdc_1 varchar2(200),
  pdc_2 varchar2(200),
  pdc_3 varchar2(200),
  pdc_4 varchar2(200),
  price number(18,4),
  req_no varchar2(200),
  req_qty number(18,4)
);
create table req_cret_m (
  approve_comment varchar2(200),
  approve_date date,
  approve_emp varchar2(200),
  check_comment varchar2(200),
  check_date date,
  check_emp varchar2(200),
  confirm_mark varchar2(200),
  dlv_no varchar2(200),
  process_comment varchar2(200),
  process_date date,
  process_emp varchar2(200),
  qa_comment varchar2(200),
  qa_date date,
  qa_emp varchar2(200),
  reason varchar2(200),
  req_date date,
  req_emp varchar2(200),
  req_no varchar2(200),
  req_qa_no varchar2(200),
  retn_type varchar2(200)
);
create table req_gift_d (
  amount number(18,4),
  app_qty number(18,4),
  chk_qty number(18,4),
  cost number(18,4),
  fin_no varchar2(200),
  kind_no number(10),
  pdc_0 varchar2(200),
  pdc_1 varchar2(200),
  pdc_2 varchar2(200),
  pdc_3 varchar2(200),
  pdc_4 varchar2(200),
  req_no varchar2(200),
  req_qty number(18,4)
);
create table req_gift_m (
  approve_date date,
  approve_emp varchar2(200),
  check_date date,
  check_emp varchar2(200),
  confirm_mark varchar2(200),
  consign_branch varchar2(200),
  contact_man varchar2(200),
  contact_tel varchar2(200),
  deli_fee varchar2(200),
  deli_method varchar2(200),
  destination varchar2(200),
  edit_date date,
  edit_emp varchar2(200),
  output_branch varchar2(200),
  remark varchar2(200),
  req_branch varchar2(200),
  req_date date,
  req_emp varchar2(200),
  req_label varchar2(200),
  req_name varchar2(200),
  req_no varchar2(200)
);
create table sale_area (
  area_name varchar2(200),
  area_no varchar2(200),
  dept_no varchar2(200)
);
create table sale_dept (
  dept_name varchar2(200),
  dept_no varchar2(200)
);
create table sale_plan (
  aim_amount number(18,4),
  area_no varchar2(200),
  dept_no varchar2(200),
  mm varchar2(200),
  team_no varchar2(200),
  user_no varchar2(200),
  yy varchar2(200)
);
create table sale_team (
  area_no varchar2(200),
  branch_no varchar2(200),
  exp_datu varchar2(200),
  team_name varchar2(200),
  team_no varchar2(200)
);
create table sale_user (
  team_no varchar2(200),
  user_no varchar2(200)
);
create table stk_d (
  fin_no varchar2(200),
  pdc_0 varchar2(200),
  pdc_1 varchar2(200),
  pdc_2 varchar2(200),
  pdc_3 varchar2(200),
  pdc_4 varchar2(200),
  qty number(18,4),
  store_no varchar2(200)
);
create table stk_down_d (
  cost number(18,4),
  down_no varchar2(200),
  down_qty number(18,4),
  fin_no varchar2(200),
  nogood_qty number(18,4),
  pack_remark varchar2(200),
  pass_qty number(18,4),
  pdc_0 varchar2(200),
  pdc_1 varchar2(200),
  pdc_2 varchar2(200),
  pdc_3 varchar2(200),
  pdc_4 varchar2(200),
  prepare_qty number(18,4) default 0,
  price number(18,4),
  req_qty number(18,4),
  status varchar2(200)
);
create table stk_down_m (
  down_date date,
  down_no varchar2(200),
  req_no varchar2(200)
);
create table stk_down_s (
  down_no varchar2(200),
  down_qty number(18,4),
  fin_no varchar2(200),
  pdc_0 varchar2(200),
  pdc_1 varchar2(200),
  pdc_2 varchar2(200),
  pdc_3 varchar2(200),
  pdc_4 varchar2(200),
  prepare_qty number(18,4) default 0,
  store_no varchar2(200)
);
create table stk_io (
  mm varchar2(2),
  dd varchar2(2),
  amount number(18,4),
  code varchar2(200),
  cost number(18,4),
  fin_no varchar2(200),
  pdc_0 varchar2(200),
  pdc_1 varchar2(200),
  pdc_2 varchar2(200),
  pdc_3 varchar2(200),
  pdc_4 varchar2(200),
  qty number(18,4),
  sheet_no varchar2(200),
  yy varchar2(200)
);
create table stk_job_d (
  cost number(18,4),
  fin_no varchar2(200),
  job_no varchar2(200),
  pdc_0 varchar2(200),
  pdc_1 varchar2(200),
  pdc_2 varchar2(200),
  pdc_3 varchar2(200),
  pdc_4 varchar2(200),
  price number(18,4),
  qty number(18,4),
  status varchar2(200),
  weight number(18,4)
);
create table stk_job_m (
  dlv_no varchar2(200),
  job_date date,
  job_emp varchar2(200),
  job_no varchar2(200),
  remark varchar2(200),
  sheet_emp varchar2(200),
  sheet_kind varchar2(200),
  sheet_no varchar2(200)
);
create table stk_m (
  amount number(18,4),
  fin_no varchar2(200),
  pdc_0 varchar2(200),
  pdc_1 varchar2(200),
  pdc_2 varchar2(200),
  pdc_3 varchar2(200),
  pdc_4 varchar2(200),
  price number(18,4),
  qty number(18,4)
);
create table stk_req_d (
  cost number(18,4),
  fin_no varchar2(200),
  pack_remark varchar2(200),
  pdc_0 varchar2(200),
  pdc_1 varchar2(200),
  pdc_2 varchar2(200),
  pdc_3 varchar2(200),
  pdc_4 varchar2(200),
  prepare_qty number(18,4) default 0,
  price number(18,4),
  req_no varchar2(200),
  req_qty number(18,4),
  status varchar2(200)
);
create table stk_req_m (
  deli_date date,
  deli_fee varchar2(200),
  deli_method varchar2(200),
  dest_addr varchar2(200),
  dest_contact varchar2(200),
  dest_name varchar2(200),
  dest_tel varchar2(200),
  down_remark varchar2(200),
  out_remark varchar2(200),
  req_date date,
  req_emp varchar2(200),
  req_no varchar2(200),
  req_stk varchar2(200),
  sheet_branch varchar2(200),
  sheet_kind varchar2(200),
  sheet_no varchar2(200)
);
create table stk_req_s (
  down_qty number(18,4),
  fin_no varchar2(200),
  pdc_0 varchar2(200),
  pdc_1 varchar2(200),
  pdc_2 varchar2(200),
  pdc_3 varchar2(200),
  pdc_4 varchar2(200),
  req_no varchar2(200),
  store_no varchar2(200)
);
create table stk_save (
  edit_date date,
  edit_emp varchar2(200),
  prd_no varchar2(200) primary key,
  save_qty number(18,4)
);
create table stk_up_d (
  cost number(18,4),
  fin_no varchar2(200),
  pdc_0 varchar2(200),
  pdc_1 varchar2(200),
  pdc_2 varchar2(200),
  pdc_3 varchar2(200),
  pdc_4 varchar2(200),
  price number(18,4),
  qty number(18,4),
  real_qty number(18,4),
  real_weight number(18,4),
  status varchar2(200),
  up_no varchar2(200),
  weight number(18,4)
);
create table stk_up_m (
  in_no varchar2(200),
  job_no varchar2(200),
  remark varchar2(200),
  sheet_emp varchar2(200),
  sheet_kind varchar2(200),
  sheet_no varchar2(200),
  up_date date,
  up_emp varchar2(200),
  up_no varchar2(200)
);
create table stor_adj (
  confirm_mark varchar2(200),
  edit_date date,
  edit_emp varchar2(200),
  fin_no varchar2(200),
  new_store_no varchar2(200),
  old_store_no varchar2(200),
  pdc_0 varchar2(200),
  pdc_1 varchar2(200),
  pdc_2 varchar2(200),
  pdc_3 varchar2(200),
  pdc_4 varchar2(200),
  qty number(18,4),
  reason varchar2(200)
);
create table team (
  sectno varchar2(200),
  teamname varchar2(200),
  teamno varchar2(200)
);
create table user_bar (
  empno varchar2(200)
);
create table user_job (
  empno varchar2(200),
  jobno varchar2(200)
);
create table user_power (
  empno varchar2(200),
  prog_power varchar2(200)
);
create table users (
  allow varchar2(200),
  branch_no varchar2(200),
  buyer varchar2(200),
  computer_name varchar2(200),
  empnm varchar2(200),
  empno varchar2(200),
  last_time date,
  login_ip varchar2(200),
  loginname varchar2(200),
  password varchar2(200),
  quit_time date,
  sal_rebate number(18,4),
  sales varchar2(200),
  sp_function varchar2(200),
  status varchar2(200),
  stpdt date,
  this_time date,
  v_version varchar2(200),
  primary key (empno)
);
create table ven_mast (
  acco_no varchar2(200),
  bank varchar2(200),
  boss varchar2(200),
  boss_ext varchar2(200),
  boss_mobie varchar2(200),
  contact_ext varchar2(200),
  contact_man varchar2(200),
  contact_mobie varchar2(200),
  currency date,
  edit_date date,
  edit_emp varchar2(200),
  fax_no varchar2(200),
  pay_days number(18,4),
  pay_term varchar2(200),
  remarks varchar2(200),
  stop varchar2(200),
  tax_id varchar2(200),
  tel_no1 varchar2(200),
  tel_no2 varchar2(200),
  type_no varchar2(200),
  ven_abbr varchar2(200),
  ven_addr_1 varchar2(200),
  ven_addr_2 varchar2(200),
  ven_name varchar2(200),
  ven_no varchar2(200),
  zip_code number(18,4),
  primary key (ven_no)
);
create table ven_retn_c (
  process varchar2(200),
  retn_date date,
  retn_no varchar2(200)
);
create table ven_retn_d (
  amount number(18,4),
  fin_no varchar2(200),
  pdc_0 varchar2(200),
  pdc_1 varchar2(200),
  pdc_2 varchar2(200),
  pdc_3 varchar2(200),
  pdc_4 varchar2(200),
  price number(18,4),
  qty number(18,4),
  retn_no varchar2(200),
  store_no varchar2(200)
);
create table ven_retn_m (
  confirm_mark varchar2(200),
  in_no varchar2(200),
  invoice_no varchar2(200),
  remark varchar2(200),
  retn_date date,
  retn_emp varchar2(200),
  retn_no varchar2(200),
  ven_no varchar2(200),
  voucher_no varchar2(200)
);
create table vend_account_d (
  account_state varchar2(200),
  amount number(18,4),
  check_mark varchar2(200),
  checkout_date date,
  date_time date,
  edit_emp varchar2(200),
  pay_date date,
  sheet_no varchar2(200),
  sum_mark varchar2(200),
  ven_no varchar2(200)
);
create table vend_account_h (
  curr_adjust number(18,4),
  curr_income number(18,4),
  curr_occur number(18,4),
  curr_total number(18,4),
  last_total number(18,4),
  ven_no varchar2(200),
  "year_month" varchar2(200)
);
create table vend_account_s (
  borrow number(18,4),
  check_out number(18,4),
  edit_date date,
  edit_emp varchar2(200),
  income number(18,4),
  init_date date,
  invoice_init number(18,4),
  nocheck_out number(18,4),
  receivable number(18,4),
  "return" number(18,4),
  sys_adj number(18,4),
  sys_init number(18,4),
  total number(18,4),
  ven_no varchar2(200)
);
create table vend_invoice (
  amount number(18,4),
  invoice_date date,
  invoice_no varchar2(200),
  sheet_no varchar2(200),
  ven_no varchar2(200),
  voucher_date date,
  voucher_no varchar2(200)
);
create table wir_kind (
  edit_date date,
  edit_emp varchar2(200),
  kind_grade varchar2(200),
  kind_grade_e varchar2(200),
  kind_name varchar2(200),
  kind_name_e varchar2(200),
  kind_no varchar2(200),
  primary key (kind_no)
);

-- The order number that view_loc_stk shows, set by the caller's p_view_param.set_orderno in the
-- same statement.
delimiter //
create or replace package p_view_param as
  function set_orderno(p_order_no varchar2) return varchar2 deterministic;
  function get_orderno return varchar2;
end //
create or replace package body p_view_param as
  v_order_no varchar2(200);
  function set_orderno(p_order_no varchar2) return varchar2 deterministic as
  begin
    v_order_no := p_order_no;
    return p_order_no;
  end;
  function get_orderno return varchar2 as
  begin
    return v_order_no;
  end;
end //
delimiter ;

-- Order lines of one order with the product's prices and the stock's cost price.
create view view_loc_stk as
select d.kind_no, d.order_no, d.pdc_0, d.pdc_1, d.pdc_2, d.pdc_3, d.pdc_4, d.fin_no, d.r_pdc_1000_kg, d.order_qty,
       d.dlvd_qty, d.price, d.dlvd_mark, d.remarks, p.quote_price, p.mart_rebate, d.rsv_qty, p.r_pdc_1000_wt,
       s.price as cost_price, d.pdc_dlv_date
from loc_orde_d d
join pdc_info p on p.pdc_0 = d.pdc_0 and p.pdc_1 = d.pdc_1 and p.pdc_2 = d.pdc_2 and p.pdc_3 = d.pdc_3 and p.pdc_4 = d.pdc_4 and p.fin_no = d.fin_no
left join stk_m s on s.pdc_0 = d.pdc_0 and s.pdc_1 = d.pdc_1 and s.pdc_2 = d.pdc_2 and s.pdc_3 = d.pdc_3 and s.pdc_4 = d.pdc_4 and s.fin_no = d.fin_no
where d.order_no = p_view_param.get_orderno();

-- Customer aging: the unchecked receivables of each customer by the age of their entry date.
create view fin_cst_stock as
select cst_no,
       sum(case when datediff(sysdate(), date_time) <= 30 then amount else 0 end) as m30,
       sum(case when datediff(sysdate(), date_time) between 31 and 60 then amount else 0 end) as m60,
       sum(case when datediff(sysdate(), date_time) between 61 and 90 then amount else 0 end) as m90,
       sum(case when datediff(sysdate(), date_time) > 90 then amount else 0 end) as m100
from cust_account_d where check_mark = 'N' group by cst_no;

delimiter //
-- Computes the customer aging; returns the number of customers that have one.
create or replace function sf_finstock_computer return number
as
  n number(10);
begin
  select count(*) into n from fin_cst_stock;
  return n;
end //
delimiter ;

-- Vendor aging: the unchecked payables of each vendor by the age of their entry date.
create view fin_ven_stock as
select ven_no,
       sum(case when datediff(sysdate(), date_time) <= 30 then amount else 0 end) as m30,
       sum(case when datediff(sysdate(), date_time) between 31 and 60 then amount else 0 end) as m60,
       sum(case when datediff(sysdate(), date_time) between 61 and 90 then amount else 0 end) as m90,
       sum(case when datediff(sysdate(), date_time) > 90 then amount else 0 end) as m100
from vend_account_d where nvl(check_mark, 'N') = 'N' group by ven_no;

-- Stock aging: each stock row's value in the bucket of the days since its product was last
-- received (m100 for more than 120 days or never received).
create view fin_stk_stock as
select s.pdc_0, s.pdc_1, s.pdc_2, s.pdc_3, s.pdc_4, s.fin_no, s.price, s.qty * s.price as amount,
       case when nvl(a.age, 9999) <= 30 then s.qty * s.price else 0 end as m30,
       case when nvl(a.age, 9999) between 31 and 60 then s.qty * s.price else 0 end as m60,
       case when nvl(a.age, 9999) between 61 and 90 then s.qty * s.price else 0 end as m90,
       case when nvl(a.age, 9999) between 91 and 120 then s.qty * s.price else 0 end as m120,
       case when nvl(a.age, 9999) > 120 then s.qty * s.price else 0 end as m100
from stk_m s
left join (select d.pdc_0, d.pdc_1, d.pdc_2, d.pdc_3, d.pdc_4, d.fin_no, datediff(sysdate(), max(m.in_date)) as age
           from in_stk_d d join in_stk_m m on m.in_no = d.in_no
           group by d.pdc_0, d.pdc_1, d.pdc_2, d.pdc_3, d.pdc_4, d.fin_no) a
  on a.pdc_0 = s.pdc_0 and a.pdc_1 = s.pdc_1 and a.pdc_2 = s.pdc_2 and a.pdc_3 = s.pdc_3 and a.pdc_4 = s.pdc_4 and a.fin_no = s.fin_no;

-- Sales orders per customer: one row per order with its total.
create view view_loc_cst as
select m.order_no as sheet_no, m.cst_order_no as cst_orde_no, m.dlv_date, c.sales_emp,
       (select max(su.team_no) from sale_user su where su.user_no = c.sales_emp) as team_no,
       m.cst_no, c.cst_abbr, sum(d.order_qty * d.price) as amount, m.ord_date as d_date, u.empnm
from loc_orde_m m
join loc_orde_d d on d.order_no = m.order_no
join cst_mast c on c.cst_no = m.cst_no
left join users u on u.empno = c.sales_emp
group by m.order_no, m.cst_order_no, m.dlv_date, c.sales_emp, m.cst_no, c.cst_abbr, m.ord_date, u.empnm;

-- Sales order lines with the order's date and customer.
create view view_loc_product as
select d.order_no as sheet_no, m.ord_date as d_date, m.cst_no, d.kind_no, d.pdc_0, d.pdc_1, d.pdc_2, d.pdc_3, d.pdc_4, d.fin_no,
       d.order_qty as qty, d.price, d.order_qty * d.price as amount, d.dlvd_mark
from loc_orde_d d join loc_orde_m m on m.order_no = d.order_no;

-- Deliveries per customer: one row per delivery with its amount, cost and profit.
create view view_loc_out_cst as
select 'O' as code, m.dlv_no as sheet_no, c.sales_emp,
       (select max(su.team_no) from sale_user su where su.user_no = c.sales_emp) as team_no,
       m.dlv_date as d_date, m.cst_no, c.cst_abbr, sum(d.cost_amt) as cost_amt, sum(d.amount) as amount,
       round(decode(sum(d.amount), 0, 0, (sum(d.amount) - sum(d.cost_amt)) / sum(d.amount)), 4) * 100 as profit_rate,
       sum(d.amount) - sum(d.cost_amt) as profit, u.empnm
from out_stk_m m
join out_stk_d d on d.dlv_no = m.dlv_no
join cst_mast c on c.cst_no = m.cst_no
left join users u on u.empno = c.sales_emp
group by m.dlv_no, c.sales_emp, m.dlv_date, m.cst_no, c.cst_abbr, u.empnm;

-- Delivery lines with the delivery's date and customer.
create view view_loc_out_product as
select 'O' as code, m.dlv_no as sheet_no, c.sales_emp,
       (select max(su.team_no) from sale_user su where su.user_no = c.sales_emp) as team_no,
       m.dlv_date as d_date, m.dlv_date, m.cst_no, c.cst_abbr, d.pdc_0, d.pdc_1, d.pdc_2, d.pdc_3, d.pdc_4, d.fin_no,
       d.qty, d.price, d.amount, d.amount as sum_amount, d.cost_amt, d.amount - d.cost_amt as profit,
       round(decode(d.amount, 0, 0, (d.amount - d.cost_amt) / d.amount), 4) as profit_rate
from out_stk_m m
join out_stk_d d on d.dlv_no = m.dlv_no
join cst_mast c on c.cst_no = m.cst_no;

-- Customer returns per customer: one row per return with the delivery it returns.
create view view_loc_back_cst as
select 'R' as code, r.dlv_no as sheet_no, r.retn_no, c.sales_emp, r.cst_no, c.cst_abbr,
       sum(d.amount) as amount, sum(d.cost_amt) as cost_amt, r.retn_date as d_date, u.empnm
from cst_retn_m r
join cst_retn_d d on d.retn_no = r.retn_no
join cst_mast c on c.cst_no = r.cst_no
left join users u on u.empno = c.sales_emp
group by r.dlv_no, r.retn_no, c.sales_emp, r.cst_no, c.cst_abbr, r.retn_date, u.empnm;

-- Sales order lines not yet delivered, and their orders.
create view view_loc_undlvd_product as
select * from loc_orde_d where dlvd_mark = 'N';

create view view_loc_undlvd as
select distinct m.order_no, m.cst_no
from loc_orde_m m join loc_orde_d d on d.order_no = m.order_no
where d.dlvd_mark = 'N';

-- Purchase order lines with the order's date and vendor.
create view view_pur_product as
select m.pur_no as sheet_no, m.pur_date as d_date, m.ven_no, v.ven_abbr, d.pdc_0, d.pdc_1, d.pdc_2, d.pdc_3, d.pdc_4, d.fin_no,
       d.pur_qty as qty, d.price, d.pur_qty * d.price as amount
from purchase_m m
join purchase_d d on d.pur_no = m.pur_no
join ven_mast v on v.ven_no = m.ven_no;

-- Goods received lines with the receipt's date and vendor.
create view view_pur_in_product as
select 'IN' as code, m.in_no as sheet_no, m.in_date as d_date, m.ven_no, v.ven_abbr, d.pdc_0, d.pdc_1, d.pdc_2, d.pdc_3, d.pdc_4, d.fin_no,
       d.qty, d.price, d.amount
from in_stk_m m
join in_stk_d d on d.in_no = m.in_no
join ven_mast v on v.ven_no = m.ven_no;

-- Returns to vendors: one row per return with its amount.
create view view_pur_back_ven as
select 'RT' as code, r.retn_no as sheet_no, r.retn_date as d_date, r.ven_no, v.ven_abbr, sum(d.amount) as amount
from ven_retn_m r
join ven_retn_d d on d.retn_no = r.retn_no
join ven_mast v on v.ven_no = r.ven_no
group by r.retn_no, r.retn_date, r.ven_no, v.ven_abbr;

-- Stock of each product against its safety level: on hand, open purchases and processing, and
-- the open sales order lines; v_qty is what stays available.
create view view_stk_warning as
select i.pdc_0, i.pdc_1, i.pdc_2, i.pdc_3, i.pdc_4, i.fin_no, i.safe_qty, i.r_pdc_1000_wt as r_pdc_1000_kg,
       nvl(s.qty, 0) as qty, nvl(p.purchase_qty, 0) as purchase_qty, nvl(x.process_qty, 0) as process_qty,
       nvl(o.order_qty, 0) as order_qty, nvl(o.rsv_qty, 0) as rsv_qty, nvl(o.stockup_qty, 0) as stockup_qty, nvl(o.dlvd_qty, 0) as dlvd_qty,
       nvl(s.qty, 0) + nvl(p.purchase_qty, 0) + nvl(x.process_qty, 0) - nvl(o.rsv_qty, 0) as v_qty
from pdc_info i
left join stk_m s on s.pdc_0 = i.pdc_0 and s.pdc_1 = i.pdc_1 and s.pdc_2 = i.pdc_2 and s.pdc_3 = i.pdc_3 and s.pdc_4 = i.pdc_4 and s.fin_no = i.fin_no
left join (select pdc_0, pdc_1, pdc_2, pdc_3, pdc_4, fin_no, sum(pur_qty - in_qty + retn_qty) as purchase_qty
           from purchase_d where over_mark is null group by pdc_0, pdc_1, pdc_2, pdc_3, pdc_4, fin_no) p
  on p.pdc_0 = i.pdc_0 and p.pdc_1 = i.pdc_1 and p.pdc_2 = i.pdc_2 and p.pdc_3 = i.pdc_3 and p.pdc_4 = i.pdc_4 and p.fin_no = i.fin_no
left join (select pdc_0, pdc_1, pdc_2, new_pdc_3 as pdc_3, pdc_4, new_fin_no as fin_no, sum(pro_qty - dlvd_qty - stockup_qty) as process_qty
           from process_d where dlvd_mark = 'N' group by pdc_0, pdc_1, pdc_2, new_pdc_3, pdc_4, new_fin_no) x
  on x.pdc_0 = i.pdc_0 and x.pdc_1 = i.pdc_1 and x.pdc_2 = i.pdc_2 and x.pdc_3 = i.pdc_3 and x.pdc_4 = i.pdc_4 and x.fin_no = i.fin_no
left join (select pdc_0, pdc_1, pdc_2, pdc_3, pdc_4, fin_no, sum(order_qty) as order_qty, sum(rsv_qty) as rsv_qty,
                  sum(stockup_qty) as stockup_qty, sum(dlvd_qty) as dlvd_qty
           from loc_orde_d where dlvd_mark = 'N' group by pdc_0, pdc_1, pdc_2, pdc_3, pdc_4, fin_no) o
  on o.pdc_0 = i.pdc_0 and o.pdc_1 = i.pdc_1 and o.pdc_2 = i.pdc_2 and o.pdc_3 = i.pdc_3 and o.pdc_4 = i.pdc_4 and o.fin_no = i.fin_no;

-- rental: base schema for an empty MariaDB database (load with the mariadb client).
SET NAMES utf8mb4;
-- Holds only what the code reads or writes and Program.Upgrade() does not create itself.
-- Upgrade() creates on first start: Reminder, Product, ContractType, Template, Status,
-- StatusDetails, FlatExtraInfo, FloorPlanSectionExtraInfo, ImageList, FlatAddress,
-- FloorPlanCountLog, Reports, ReportsData, AutoNumber; and adds the columns
-- FlatExpense.exp_pro_auto_id/exp_fex_auto_id, Flat.flat_cot_auto_id/flat_source_auto_id/flat_area,
-- Invoice.inv_paid, FloorPlanExpense.flx_fex_auto_id, FloorPlan.flr_total_count/flr_total_norent,
-- User.usr_printname, Settings.SET_Date, Expiry.exy_scope, Owner.own_bank/own_othername2/own_fps.
-- The FileBlob table lives in the separate <db>_blob database: see schema_blob.sql.

-- Companies of the company picker (setting.ini db=mssql), in the database setting.ini names
CREATE TABLE CompanyDB (
  _auto_id bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  comp_name1 varchar(255) NOT NULL DEFAULT '',
  comp_server varchar(255) NOT NULL DEFAULT '',
  comp_db varchar(255) NOT NULL DEFAULT '',
  comp_user varchar(255) NOT NULL DEFAULT '',
  comp_pass varchar(255) NOT NULL DEFAULT '',
  comp_enabled int NOT NULL DEFAULT 1,
  comp_index int NOT NULL DEFAULT 0
);

-- System: settings, users, security, language, backup log
CREATE TABLE Settings (
  _auto_id bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  SET_Key varchar(255) NOT NULL DEFAULT '',
  SET_Value longtext NULL
);

CREATE TABLE `User` (
  _auto_id bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  usr_login varchar(125) NOT NULL DEFAULT '',
  usr_password varchar(255) NOT NULL DEFAULT '',
  usr_name varchar(125) NOT NULL DEFAULT '',
  usr_enabled int NOT NULL DEFAULT 1,
  usr_issystem int NOT NULL DEFAULT 0,
  usr_isin int NOT NULL DEFAULT 0,
  usr_ip varchar(255) NOT NULL DEFAULT '',
  usr_last datetime NULL,
  usr_ping datetime NULL
);

CREATE TABLE UserSecurity (
  _auto_id bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  uss_usr_auto_id bigint NOT NULL DEFAULT -1,
  uss_key varchar(255) NOT NULL DEFAULT ''
);

CREATE TABLE SecurityList (
  _auto_id bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  sec_key varchar(255) NOT NULL DEFAULT '',
  sec_name varchar(255) NOT NULL DEFAULT '',
  sec_parent_auto_id bigint NOT NULL DEFAULT -1
);

CREATE TABLE Language (
  _auto_id bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  LNG_Key varchar(1000) NOT NULL DEFAULT '',
  LNG_Code varchar(50) NOT NULL DEFAULT '',
  LNG_String1 longtext NULL,
  LNG_String2 longtext NULL,
  LNG_String3 longtext NULL
);

CREATE TABLE BackupLog (
  _auto_id bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  bak_date datetime NULL
);

-- Lookup lists, buildings, owners, customers
CREATE TABLE Listings (
  _auto_id bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  lst_name varchar(255) NOT NULL DEFAULT '',
  lst_othername varchar(255) NOT NULL DEFAULT '',
  lst_index int NOT NULL DEFAULT 0,
  lst_type int NOT NULL DEFAULT 0,
  lst_enabled int NOT NULL DEFAULT 1,
  lst_amount decimal(18,4) NULL DEFAULT 0
);

CREATE TABLE Building (
  _auto_id bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  blg_name varchar(255) NOT NULL DEFAULT '',
  blg_address varchar(1024) NOT NULL DEFAULT '',
  blg_enabled int NOT NULL DEFAULT 1
);

CREATE TABLE Owner (
  _auto_id bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  own_name varchar(255) NOT NULL DEFAULT '',
  own_othername varchar(255) NOT NULL DEFAULT '',
  own_contact varchar(255) NOT NULL DEFAULT '',
  own_address varchar(1024) NOT NULL DEFAULT '',
  own_tel varchar(255) NOT NULL DEFAULT '',
  own_fax varchar(255) NOT NULL DEFAULT '',
  own_email varchar(255) NOT NULL DEFAULT ''
);

CREATE TABLE Customer (
  _auto_id bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cus_code varchar(50) NOT NULL DEFAULT '',
  cus_name varchar(255) NOT NULL DEFAULT '',
  cus_othername varchar(255) NOT NULL DEFAULT '',
  cus_main_contact varchar(255) NOT NULL DEFAULT '',
  cus_tel varchar(255) NOT NULL DEFAULT '',
  cus_tel2 varchar(255) NOT NULL DEFAULT '',
  cus_fax varchar(255) NOT NULL DEFAULT '',
  cus_email varchar(255) NOT NULL DEFAULT '',
  cus_address varchar(1024) NOT NULL DEFAULT '',
  cus_remark longtext NULL,
  cus_hkid varchar(50) NOT NULL DEFAULT '',
  cus_register varchar(255) NOT NULL DEFAULT '',
  cus_others longtext NULL,
  cus_contact_name varchar(255) NOT NULL DEFAULT '',
  cus_contact_tel varchar(255) NOT NULL DEFAULT '',
  cus_notice varchar(255) NOT NULL DEFAULT '',
  cus_marketing int NOT NULL DEFAULT 0,
  cus_datetime datetime NULL,
  cus_type int NOT NULL DEFAULT -1
);

-- Floor plans and their sections
CREATE TABLE FloorPlan (
  _auto_id bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  flr_caption varchar(255) NOT NULL DEFAULT '',
  flr_key varchar(255) NOT NULL DEFAULT '',
  flr_description longtext NULL,
  flr_index int NOT NULL DEFAULT 0,
  flr_address varchar(1024) NOT NULL DEFAULT '',
  flr_address2 varchar(1024) NOT NULL DEFAULT '',
  flr_floor varchar(50) NOT NULL DEFAULT '',
  flr_block varchar(50) NOT NULL DEFAULT '',
  flr_blg_auto_id bigint NOT NULL DEFAULT -1,
  flr_own_auto_id bigint NOT NULL DEFAULT -1,
  flr_enabled int NOT NULL DEFAULT 1
);

CREATE TABLE FloorPlanSection (
  _auto_id bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  fls_flr_auto_id bigint NOT NULL DEFAULT -1,
  fls_index int NOT NULL DEFAULT 0,
  fls_key varchar(255) NOT NULL DEFAULT '',
  fls_basecolumn longtext NULL,
  fls_subcolumn longtext NULL,
  fls_isvertical int NOT NULL DEFAULT 0,
  fls_location varchar(255) NOT NULL DEFAULT '',
  fls_size varchar(255) NOT NULL DEFAULT '',
  fls_graphic longblob NULL,
  fls_description longtext NULL,
  fls_allowbaseselected int NOT NULL DEFAULT 0,
  fls_forecolor int NOT NULL DEFAULT 0,
  fls_backcolor int NOT NULL DEFAULT 0,
  fls_enabled int NOT NULL DEFAULT 1,
  fls_font varchar(255) NOT NULL DEFAULT ''
);

CREATE TABLE FloorPlanSectionPrice (
  _auto_id bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  flp_fls_auto_id bigint NOT NULL DEFAULT -1,
  flp_paid_type int NOT NULL DEFAULT 0,
  flp_price decimal(18,4) NOT NULL DEFAULT 0,
  flp_deposit decimal(18,4) NOT NULL DEFAULT 0
);

CREATE TABLE Expiry (
  _auto_id bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  exy_name varchar(255) NOT NULL DEFAULT '',
  exy_forecolor int NOT NULL DEFAULT 0,
  exy_backcolor int NOT NULL DEFAULT 0,
  exy_type int NOT NULL DEFAULT 0,
  exy_days int NOT NULL DEFAULT 0,
  exy_remark longtext NULL,
  exy_enabled int NOT NULL DEFAULT 1
);

-- Contracts (Flat) and their charges
CREATE TABLE Flat (
  _auto_id bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  flat_blg_auto_id bigint NOT NULL DEFAULT -1,
  flat_code varchar(255) NOT NULL DEFAULT '',
  flat_contract varchar(255) NOT NULL DEFAULT '',
  flat_floor varchar(50) NOT NULL DEFAULT '',
  flat_block varchar(50) NOT NULL DEFAULT '',
  flat_number varchar(50) NOT NULL DEFAULT '',
  flat_copy decimal(18,4) NOT NULL DEFAULT 0,
  flat_size1 decimal(18,4) NOT NULL DEFAULT 0,
  flat_size2 decimal(18,4) NOT NULL DEFAULT 0,
  flat_width decimal(18,4) NOT NULL DEFAULT 0,
  flat_lenght decimal(18,4) NOT NULL DEFAULT 0,
  flat_cus_auto_id bigint NOT NULL DEFAULT -1,
  flat_company varchar(255) NOT NULL DEFAULT '',
  flat_lst_auto_id bigint NOT NULL DEFAULT -1,
  flat_startdate datetime NULL,
  flat_enddate datetime NULL,
  flat_balance decimal(18,4) NOT NULL DEFAULT 0,
  flat_autopay int NOT NULL DEFAULT 0,
  flat_account varchar(255) NOT NULL DEFAULT '',
  flat_maxlimit decimal(18,4) NOT NULL DEFAULT 0,
  flat_remark longtext NULL,
  flat_rental_size1 decimal(18,4) NOT NULL DEFAULT 0,
  flat_manage_size1 decimal(18,4) NOT NULL DEFAULT 0,
  flat_rental_size2 decimal(18,4) NOT NULL DEFAULT 0,
  flat_manage_size2 decimal(18,4) NOT NULL DEFAULT 0,
  flat_rental_price decimal(18,4) NOT NULL DEFAULT 0,
  flat_manage_price decimal(18,4) NOT NULL DEFAULT 0,
  flat_electric_price decimal(18,4) NOT NULL DEFAULT 0,
  flat_water_price decimal(18,4) NOT NULL DEFAULT 0,
  flat_lastupdate datetime NULL,
  flat_usr_auto_id bigint NOT NULL DEFAULT -1,
  flat_timestamp datetime NULL,
  flat_years decimal(18,4) NOT NULL DEFAULT 0,
  flat_increase decimal(18,4) NOT NULL DEFAULT 0,
  flat_enabled int NOT NULL DEFAULT 1,
  flat_own_auto_id bigint NOT NULL DEFAULT -1,
  flat_base_auto_id bigint NOT NULL DEFAULT -1,
  flat_type int NOT NULL DEFAULT 0,
  flat_fulladdress varchar(1024) NOT NULL DEFAULT '',
  flat_register_date datetime NULL,
  flat_audit_date datetime NULL,
  flat_mortgage_done int NOT NULL DEFAULT 0,
  flat_paidtype int NOT NULL DEFAULT 2,
  flat_flr_auto_id bigint NOT NULL DEFAULT -1,
  flat_inv_auto_id bigint NOT NULL DEFAULT -1,
  flat_deposit_auto_id bigint NOT NULL DEFAULT -1,
  flat_date datetime NULL,
  flat_ref varchar(255) NOT NULL DEFAULT ''
);

CREATE TABLE FloorPlanExpense (
  _auto_id bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  flx_flat_auto_id bigint NOT NULL DEFAULT -1,
  flx_flr_auto_id bigint NOT NULL DEFAULT -1,
  flx_datetime datetime NULL,
  flx_enddatetime datetime NULL,
  flx_price decimal(18,4) NOT NULL DEFAULT 0,
  flx_inv_auto_id bigint NOT NULL DEFAULT -1,
  flx_type int NOT NULL DEFAULT 0,
  flx_remark longtext NULL
);

CREATE TABLE FlatExpense (
  _auto_id bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  exp_flat_auto_id bigint NOT NULL DEFAULT -1,
  exp_acc_auto_id bigint NOT NULL DEFAULT -1,
  exp_inv_auto_id bigint NOT NULL DEFAULT -1,
  exp_grp_auto_id bigint NOT NULL DEFAULT -1,
  exp_flr_auto_id bigint NOT NULL DEFAULT -1,
  exp_remark longtext NULL,
  exp_description longtext NULL,
  exp_date datetime NULL,
  exp_amount decimal(18,4) NOT NULL DEFAULT 0,
  exp_deduct decimal(18,4) NOT NULL DEFAULT 0,
  exp_cost decimal(18,4) NOT NULL DEFAULT 0,
  exp_type int NOT NULL DEFAULT 0,
  exp_enabled int NOT NULL DEFAULT 1
);

CREATE TABLE Invoice (
  _auto_id bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  inv_code varchar(50) NOT NULL DEFAULT '',
  inv_date datetime NULL,
  inv_paydate datetime NULL,
  inv_payamount decimal(18,4) NOT NULL DEFAULT 0,
  inv_flat_auto_id bigint NOT NULL DEFAULT -1,
  inv_cus_auto_id bigint NOT NULL DEFAULT -1,
  inv_method_auto_id bigint NOT NULL DEFAULT -1,
  inv_usr_auto_id bigint NOT NULL DEFAULT -1,
  inv_ref varchar(255) NOT NULL DEFAULT '',
  inv_remark longtext NULL,
  inv_timestamp datetime NULL
);

-- Accounts, account groups, payments
CREATE TABLE AccountGroup (
  _auto_id bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  grp_code varchar(50) NOT NULL DEFAULT '',
  grp_name varchar(255) NOT NULL DEFAULT '',
  grp_othername varchar(255) NOT NULL DEFAULT '',
  grp_accname varchar(255) NOT NULL DEFAULT '',
  grp_enabled int NOT NULL DEFAULT 1
);

CREATE TABLE Account (
  _auto_id bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  acc_code varchar(50) NOT NULL DEFAULT '',
  acc_name varchar(255) NOT NULL DEFAULT '',
  acc_othername varchar(255) NOT NULL DEFAULT '',
  acc_grp_auto_id bigint NOT NULL DEFAULT -1,
  acc_default decimal(18,4) NOT NULL DEFAULT 0,
  acc_format varchar(255) NOT NULL DEFAULT ''
);

CREATE TABLE ChartOfAccount (
  _auto_id bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  coa_name varchar(255) NOT NULL DEFAULT '',
  coa_othername varchar(255) NOT NULL DEFAULT ''
);

CREATE TABLE PaymentLot (
  _auto_id bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  plot_date datetime NULL
);

CREATE TABLE FlatPayment (
  _auto_id bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  flp_flat_auto_id bigint NOT NULL DEFAULT -1,
  flp_coa_auto_id bigint NOT NULL DEFAULT -1,
  flp_date datetime NULL,
  flp_amount decimal(18,4) NOT NULL DEFAULT 0,
  flp_interest decimal(18,4) NOT NULL DEFAULT 0,
  flp_total decimal(18,4) NOT NULL DEFAULT 0,
  flp_pay_auto_id bigint NOT NULL DEFAULT -1,
  flp_remark longtext NULL,
  flp_eve_auto_id bigint NOT NULL DEFAULT -1,
  flp_bank_auto_id bigint NOT NULL DEFAULT -1
);

-- Print layouts (ReportUTL)
CREATE TABLE Report (
  _auto_id bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  rep_module varchar(255) NOT NULL DEFAULT '',
  rep_key varchar(255) NOT NULL DEFAULT '',
  rep_name varchar(255) NOT NULL DEFAULT '',
  rep_layout longtext NULL,
  rep_sql longtext NULL,
  rep_printer varchar(255) NOT NULL DEFAULT ''
);

CREATE TABLE ReportVar (
  _auto_id bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  var_type varchar(125) NOT NULL DEFAULT '',
  var_name varchar(255) NOT NULL DEFAULT '',
  var_caption varchar(255) NOT NULL DEFAULT '',
  var_index int NOT NULL DEFAULT 0,
  var_enabled int NOT NULL DEFAULT 1,
  var_value_text longtext NULL,
  var_value_number decimal(18,4) NOT NULL DEFAULT 0,
  var_value_boolean int NOT NULL DEFAULT 0,
  var_image longblob NULL
);

-- Seed rows for a first start
-- Admin login: LoginForm compares usr_password with the typed text as a plain, case-sensitive
-- string (no hashing), so the password "admin" is stored as is. Common.IsAdmin() keys on usr_login.
INSERT INTO `User` (_auto_id, usr_login, usr_password, usr_name, usr_enabled, usr_issystem, usr_isin, usr_ip)
VALUES (1, 'admin', 'admin', 'admin', 1, 1, 0, '');

-- Group 2 = rent (租金), the mini-storage group FlatMenuForm opens; code 'RE' as in Common's group codes.
INSERT INTO AccountGroup (_auto_id, grp_code, grp_name, grp_othername, grp_accname, grp_enabled)
VALUES (2, 'RE', '租金', '租金', '租金', 1);

-- No Settings rows: each setting a first start reads (startdate, serial, company, generate_date,
-- serial_<HD>, lic_user, lic_start, lic_web) has a default in the code or is written by it.

-- The unrented (type 0) and rented (type 1) lease states that the floor plan and the contract
-- form look up (FlatCanvas.CheckExpiryInfo); Program.Upgrade() puts them in the contract scope.
INSERT INTO Expiry (exy_name, exy_forecolor, exy_backcolor, exy_type, exy_days, exy_remark, exy_enabled)
VALUES ('空置', -16777216, -1, 0, 0, '', 1), ('租用中', -16777216, -7278960, 1, 0, '', 1);

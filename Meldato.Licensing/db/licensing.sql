-- Local licence database of Meldato.Licensing (file licensing.db, no password).
-- The build makes it beside Meldato.Licensing.dll: sqlite3 licensing.db < licensing.sql
-- Dates are text 'yyyy-MM-dd HH:mm:ss' in local time.

create table t_customer (
	c_id integer primary key autoincrement,
	c_guid text,
	c_edrpou text,
	c_name text,
	c_jur_address text,
	c_post_address text,
	c_region_id integer,
	c_contact text,
	c_phone text,
	c_email text,
	c_ru_guid text,
	c_ru_login text,
	c_update_datetime text
);

create table t_order (
	o_id integer primary key autoincrement,
	o_guid text,
	c_id integer,
	o_soft_type text,
	o_date text default (datetime('now', 'localtime'))
);

create table t_license (
	lic_id integer primary key autoincrement,
	o_id integer,
	lic_edrpou text,
	lic_guid text,
	lic_activate_datetime text,
	lic_deactivate_datetime text,
	lic_valid integer default 0,
	lic_test integer default 0,
	lic_create_datetime text default (datetime('now', 'localtime')),
	lic_update_datetime text
);

create table t_license_data (
	ld_id integer primary key autoincrement,
	lic_id integer,
	ld_key text,
	ld_value text
);

create table t_region (
	f_site_id integer primary key,
	fid text,
	fname text
);

create table t_options (
	opt_name text primary key,
	opt_value text
);

insert into t_options (opt_name, opt_value) values ('currentdatetime', '');

insert into t_region (f_site_id, fid, fname) values
	(1, '01', 'Автономна Республіка Крим'),
	(2, '05', 'Вінницька область'),
	(3, '07', 'Волинська область'),
	(4, '12', 'Дніпропетровська область'),
	(5, '14', 'Донецька область'),
	(6, '18', 'Житомирська область'),
	(7, '21', 'Закарпатська область'),
	(8, '23', 'Запорізька область'),
	(9, '26', 'Івано-Франківська область'),
	(10, '32', 'Київська область'),
	(11, '35', 'Кіровоградська область'),
	(12, '44', 'Луганська область'),
	(13, '46', 'Львівська область'),
	(14, '48', 'Миколаївська область'),
	(15, '51', 'Одеська область'),
	(16, '53', 'Полтавська область'),
	(17, '56', 'Рівненська область'),
	(18, '59', 'Сумська область'),
	(19, '61', 'Тернопільська область'),
	(20, '63', 'Харківська область'),
	(21, '65', 'Херсонська область'),
	(22, '68', 'Хмельницька область'),
	(23, '71', 'Черкаська область'),
	(24, '73', 'Чернівецька область'),
	(25, '74', 'Чернігівська область'),
	(26, '80', 'м. Київ'),
	(27, '85', 'м. Севастополь');

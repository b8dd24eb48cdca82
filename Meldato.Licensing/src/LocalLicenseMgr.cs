using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Meldato {
	/// <summary>
	/// Класс для работы с базой лицензий
	/// </summary>
	internal class LocalLicenseMgr {
		SQLiteClient m_sqlc;

		/// <summary>
		/// Конструктор
		/// </summary>
		public LocalLicenseMgr() {
			m_sqlc = new SQLiteClient(SQLiteClientSettings.DatabasePath, SQLiteClientSettings.Password);
		}

		/// <summary>
		/// Экранирование строкового значения для подстановки в SQL-запрос
		/// </summary>
		/// <param name="value">Значение</param>
		/// <returns>Экранированное значение</returns>
		static string EscapeSql(string value) {
			// Doubles single quotes so the value can sit inside a '...' literal in the hand-built
			// queries below. Null becomes an empty string, so the query then compares against ''.
			return value == null ? "" : value.Replace("'", "''");
		}

		#region Customer

		/// <summary>
		/// Добавление клиента в базу лицензий
		/// </summary>
		/// <param name="lic">Лицензия с информацией о клиенте</param>
		/// <param name="err_msg">Сообщение об ошибке (можно указать null, чтобы не отображать сообщение)</param>
		/// <returns>Результат: ID клиента</returns>
		internal int AddCustomer(LocalLicense lic, string err_msg) {
			SQLiteFieldValues sfv = new SQLiteFieldValues();
			sfv.AddValue("c_name", lic.m_c_name);
			sfv.AddValue("c_edrpou", lic.m_c_edrpou);
			sfv.AddValue("c_email", lic.m_c_email);
			sfv.AddValue("c_jur_address", lic.m_c_jur_address);
			sfv.AddValue("c_post_address", lic.m_c_post_address);
			sfv.AddValue("c_contact", lic.m_c_contact);
			sfv.AddValue("c_phone", lic.m_c_phone);
			// Region 0 means "no region", so the column is left out and the database default
			// applies.
			if (lic.m_c_region != 0)
				sfv.AddValue("c_region_id", lic.m_c_region);
			// The customer GUID hashes the ЄДРПОУ code together with the current time. Adding the
			// same customer twice therefore gives two different GUIDs.
			sfv.AddValue("c_guid", Misc.GetMD5(lic.m_c_edrpou + DateTime.Now.ToString()));
			if (lic.m_ru_guid != "")
				sfv.AddValue("c_ru_guid", lic.m_ru_guid);
			if (lic.m_ru_login != "")
				sfv.AddValue("c_ru_login", lic.m_ru_login);

			int c_id = m_sqlc.Insert("t_customer", sfv, "c_id");
			// err_msg works three ways: null shows nothing, "" shows the default text, and any
			// other value is shown as given.
			if (c_id == 0 && err_msg != null)
				MessageBox.Show(err_msg != "" ? err_msg : LicensingRes.str_licadd_error_savetodb, LicensingRes.str_message_box_title, MessageBoxButtons.OK, MessageBoxIcon.Warning);

			return c_id;
		}

		/// <summary>
		/// Обновление информации о клиенте в базе лицензий
		/// </summary>
		/// <param name="lic">Лицензия с информацией о клиенте</param>
		/// <param name="err_msg">Сообщение об ошибке (можно указать null, чтобы не отображать сообщение)</param>
		/// <returns>Результат</returns>
		public bool UpdateCustomer(LocalLicense lic, string err_msg) {
			SQLiteFieldValues sfv = new SQLiteFieldValues();
			sfv.AddValue("c_name", lic.m_c_name);
			sfv.AddValue("c_edrpou", lic.m_c_edrpou);
			sfv.AddValue("c_email", lic.m_c_email);
			sfv.AddValue("c_jur_address", lic.m_c_jur_address);
			sfv.AddValue("c_post_address", lic.m_c_post_address);
			sfv.AddValue("c_contact", lic.m_c_contact);
			sfv.AddValue("c_phone", lic.m_c_phone);
			// Unlike AddCustomer, a zero region here clears a stored region by writing NULL.
			if (lic.m_c_region != 0)
				sfv.AddValue("c_region_id", lic.m_c_region);
			else
				sfv.AddNullValue("c_region_id");
			// An empty login leaves the stored login as it is. c_ru_guid is never changed by an
			// update.
			if (lic.m_ru_login != "")
				sfv.AddValue("c_ru_login", lic.m_ru_login);

			SQLiteWhereCondition swhere = new SQLiteWhereCondition();
			// The ID takes priority. The GUID is used to find the row only when the ID is 0.
			if (lic.m_c_id != 0)
				swhere.AddCondition("c_id", lic.m_c_id);
			else
				swhere.AddCondition("c_guid", lic.m_c_guid);
			// Timestamps use the fixed-width format "yyyy-MM-dd HH:mm:ss". This lets the string
			// comparisons in the queries below order them by time.
			sfv.AddValue("c_update_datetime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
			bool ret = m_sqlc.Update("t_customer", sfv, swhere);
			if (!ret && err_msg != null)
				MessageBox.Show(err_msg != "" ? err_msg : LicensingRes.str_licadd_error_savetodb, LicensingRes.str_message_box_title, MessageBoxButtons.OK, MessageBoxIcon.Warning);

			return ret;
		}

		/// <summary>
		/// Удаление клиента
		/// </summary>
		/// <param name="c_id">ID Клиента</param>
		/// <param name="c_guid">GUID Клиента</param>
		/// <returns>Результат</returns>
		internal bool DeleteCustomer(int c_id, string c_guid) {
			SQLiteWhereCondition swhere = new SQLiteWhereCondition();
			// Same lookup rule as UpdateCustomer: the ID wins, and the GUID is used only when the
			// ID is 0.
			if (c_id != 0)
				swhere.AddCondition("c_id", c_id);
			else
				swhere.AddCondition("c_guid", c_guid);

			return m_sqlc.Delete("t_customer", swhere);
		}

		#endregion

		#region Order

		/// <summary>
		/// Добавление заказа
		/// </summary>
		/// <param name="lic">Лицензия с информацией о заказе</param>
		/// <param name="err_msg">Сообщение об ошибке (можно указать null, чтобы не отображать сообщение)</param>
		/// <returns>Результат: ID заказа </returns>
		internal int AddOrder(LocalLicense lic, string err_msg) {
			SQLiteFieldValues sfv = new SQLiteFieldValues();
			sfv.AddValue("o_guid", lic.m_oguid);
			sfv.AddValue("c_id", lic.m_c_id);
			sfv.AddValue("o_soft_type", lic.m_softtype);

			int o_id = m_sqlc.Insert("t_order", sfv, "o_id");
			if (o_id == 0 && err_msg != null) 
				MessageBox.Show(err_msg != "" ? err_msg : LicensingRes.str_licadd_error_savetodb, LicensingRes.str_message_box_title, MessageBoxButtons.OK, MessageBoxIcon.Warning);

			return o_id;
		}

		/// <summary>
		/// Удаление заказа
		/// </summary>
		/// <param name="o_id">ID заказа</param>
		/// <returns>Результат</returns>
		internal bool DeleteOrder(int o_id) {
			SQLiteWhereCondition swhere = new SQLiteWhereCondition();
			swhere.AddCondition("o_id", o_id);
			return m_sqlc.Delete("t_order", swhere);
		}
		#endregion

		#region License	

		/// <summary>
		/// Добавление тестовой лицензии
		/// </summary>
		/// <param name="lic">Лицензия</param>
		/// <param name="err_msg">Сообщение об ошибке (можно указать null, чтобы не отображать сообщение)</param>
		/// <returns>Результат: ID лицензии</returns>
		internal int AddTestLicense(LocalLicense lic, string err_msg) {
			SQLiteFieldValues sfv = new SQLiteFieldValues();
			sfv.AddValue("o_id", lic.m_o_id);
			// A test license is stored under LocalLicenseItem.TestCode instead of a real ЄДРПОУ
			// code.
			sfv.AddValue("lic_edrpou", LocalLicenseItem.TestCode);
			sfv.AddValue("lic_test", "1");
			sfv.AddValue("lic_valid", "0");

			int lic_id = m_sqlc.Insert("t_license", sfv, "lic_id");
			if (lic_id == 0 && err_msg != null)
				MessageBox.Show(err_msg != "" ? err_msg : LicensingRes.str_licadd_error_savetodb, LicensingRes.str_message_box_title, MessageBoxButtons.OK, MessageBoxIcon.Warning);

			// The ID is assigned even if the insert failed. ActivateLicense does nothing when it
			// is 0.
			lic.FirstItem.m_lic_id = lic_id;
			ActivateLicense(lic.FirstItem, lic.m_softtype);

			return lic_id;
		}

		/// <summary>
		/// Добавление лицензии
		/// </summary>
		/// <param name="lic">Лицензия</param>
		/// <param name="err_msg">Сообщение об ошибке (можно указать null, чтобы не отображать сообщение)</param>
		/// <returns>Результат: ID первой лицензии из добавленных</returns>
		internal int AddLicenses(LocalLicense lic, string err_msg) {
			SQLiteFieldValues sfv = new SQLiteFieldValues();

			int res = 0;

			foreach (LocalLicenseItem lli in lic) {
				// sfv is reused for every row, so it must be cleared before each insert.
				sfv.Clear();
				sfv.AddValue("o_id", lic.m_o_id);
				sfv.AddValue("lic_edrpou", lli.m_code);
				sfv.AddValue("lic_valid", "0");
				sfv.AddValue("lic_test", "0");

				lli.m_lic_id = m_sqlc.Insert("t_license", sfv, "lic_id");
				if (lli.m_lic_id == 0 && err_msg != null)
					MessageBox.Show(err_msg != "" ? err_msg : LicensingRes.str_licadd_error_savetodb, LicensingRes.str_message_box_title, MessageBoxButtons.OK, MessageBoxIcon.Warning);

				// The result is the first ID that was inserted successfully. A failed item gives 0
				// and does not block a later success from becoming the result.
				if (res == 0)
					res = lli.m_lic_id;

				// Detail rows are written only for a license row that exists. Their own insert
				// results are not checked.
				if (lli.m_lic_id == 0)
					continue;

				foreach (KeyValuePair<string, string> kvp in lli.m_details) {
					sfv.Clear();
					sfv.AddValue("lic_id", lli.m_lic_id);
					sfv.AddValue("ld_key", kvp.Key);
					sfv.AddValue("ld_value", kvp.Value);

					m_sqlc.Insert("t_license_data", sfv, "ld_id");
				}
			}

			return res;
		}

		/// <summary>
		/// Получение текущей даты и времени
		/// </summary>
		/// <returns>Текущая дата и время</returns>
		internal DateTime GetCurrentDateTime() {
			// "Now" for expiry checks comes from the stored option, not the system clock. If the
			// option is unset, the fallback is DateTime.MinValue in the same format, so no license
			// counts as expired.
			string key = "currentdatetime";
			string res;

			DateTime dtempty = DateTime.MinValue;
			res = Options.GetOption(key, dtempty.ToString("yyyy-MM-dd HH:mm:ss"));

			return Misc.ToDateTimeSafe(res);
		}

		/// <summary>
		/// Активирование лицензии
		/// </summary>
		/// <param name="lli">Лицензия</param>
		/// <param name="softtype">Тип ПО</param>
		internal void ActivateLicense(LocalLicenseItem lli, string softtype) {
			// 0 means the license row was never inserted, so there is nothing to update.
			if (lli.m_lic_id == 0)
				return;

			SQLiteFieldValues sfv = new SQLiteFieldValues();
			sfv.AddValue("lic_guid", lli.m_licguid);
			sfv.AddValue("lic_activate_datetime", lli.m_activate_datetime.ToString("yyyy-MM-dd HH:mm:ss"));
			sfv.AddValue("lic_deactivate_datetime", lli.m_deactivate_datetime.ToString("yyyy-MM-dd HH:mm:ss"));

			// The checksum is the MD5 of the soft type, code and deactivation time joined with no
			// separator. For example, "A" + "123" + "yyyy-MM-dd HH:mm:ss" text hashes "A123"
			// followed by that text. This format must match UpdateInvalidLicenses and
			// CheckPaidLicenses exactly, or matching licenses stop validating.
			string checksum = Misc.GetMD5(softtype + lli.m_code + lli.m_deactivate_datetime.ToString("yyyy-MM-dd HH:mm:ss"));
			lli.m_valid = true;

			// A license is valid only when the stored GUID equals the checksum and its
			// deactivation time is not before GetCurrentDateTime().
			if ((checksum != lli.m_licguid) || (lli.m_deactivate_datetime < GetCurrentDateTime()))
				lli.m_valid = false;

			sfv.AddValue("lic_valid", lli.m_valid ? "1" : "0");
			sfv.AddValue("lic_update_datetime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

			m_sqlc.Update("t_license", sfv, new SQLiteWhereCondition("lic_id", lli.m_lic_id));
		}


		/// <summary>
		/// Дективация лицензии
		/// </summary>
		/// <param name="lic_id">ID лицензии</param>
		internal void DectivateLicense(int lic_id) {
			// Only the flag and the update time change. The GUID and dates are kept.
			SQLiteFieldValues sfv = new SQLiteFieldValues();
			sfv.AddValue("lic_valid", "0");
			sfv.AddValue("lic_update_datetime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

			m_sqlc.Update("t_license", sfv, new SQLiteWhereCondition("lic_id", lic_id));
		}

		/// <summary>
		/// Обновление лицензий, пришедших в устаревшее состояние
		/// </summary>
		/// <param name="softtype">Тип ПО</param>
		internal void UpdateInvalidLicenses(string softtype) {
			// все лицензии, дата окончания действия которых уже прошла нужно перевести в статус недействительных
			SQLiteFieldValues sfv = new SQLiteFieldValues("lic_valid", "0");
			sfv.AddValue("lic_update_datetime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

			// This first pass expires licenses of every soft type by date, using a string
			// comparison on the fixed-width format.
			m_sqlc.Update("t_license", sfv, string.Format("lic_valid='1' and lic_deactivate_datetime < '{0}'", GetCurrentDateTime().ToString("yyyy-MM-dd HH:mm:ss")));

			// выбираем все записи с валидными лицензиями
			SQLiteTable st = m_sqlc.SelectQuery(string.Format("select lic_id, lic_edrpou, lic_deactivate_datetime, lic_guid from t_license, t_order where t_license.o_id=t_order.o_id and lic_valid='1' and o_soft_type='{0}' order by lic_id desc", EscapeSql(softtype)));

			int i, lic_id;
			string lic_edrpou, lic_guid;
			DateTime lic_deactivate_datetime;
			string checksum;

			for (i = 0; i < st.Count; i++) {
				lic_id = Misc.ToInt32Safe(st[i]["lic_id"]);
				lic_edrpou = st[i]["lic_edrpou"];
				lic_guid = st[i]["lic_guid"];
				lic_deactivate_datetime = Misc.ToDateTimeSafe(st[i]["lic_deactivate_datetime"]);
				checksum = Misc.GetMD5(softtype + lic_edrpou + lic_deactivate_datetime.ToString("yyyy-MM-dd HH:mm:ss"));
				// в случае, если чексумма не соответствует
				if (checksum != lic_guid)
					DectivateLicense(lic_id);
			}
		}

		/// <summary>
		/// Проверка оплаты лицензии
		/// </summary>
		/// <param name="softtype">Тип ПО</param>
		internal void CheckPaidLicenses(string softtype) {
			// выбираем все лицензии, которые ещё не подтверждены
			SQLiteTable st = m_sqlc.SelectQuery(string.Format("select lic_id, lic_edrpou, o_guid from t_license, t_order where t_license.o_id=t_order.o_id and lic_guid is null and o_soft_type='{0}' order by lic_create_datetime asc", EscapeSql(softtype)));

			WSSoftMeldatoUA ws = new WSSoftMeldatoUA();
			List<Dictionary<string, string>> ld = new List<Dictionary<string, string>>();

			for (int i = 0; i < st.Count; i++) {
				// The list is reused per row and filled by the service. Only ld[0] is read, on the
				// assumption that lstOk brings at least one entry.
				ld.Clear();

				if (ws.GetLicense(st[i]["o_guid"], st[i]["lic_edrpou"], softtype, ref ld) != WSSoftMeldatoUA.LicenseStateTypes.lstOk)
					continue;

				LocalLicenseItem lli = new LocalLicenseItem();
				lli.m_lic_id = Misc.ToInt32Safe(st[i]["lic_id"]);
				lli.m_licguid = ld[0]["lic_guid"];
				lli.m_activate_datetime = Misc.ToDateTimeSafe(ld[0]["lic_activate_datetime"]);
				lli.m_deactivate_datetime = Misc.ToDateTimeSafe(ld[0]["lic_deactivate_datetime"]);
				// The code comes from the local row, so the checksum ties the server's answer to
				// what was ordered here.
				lli.m_code = st[i]["lic_edrpou"];

				// новая лицензия может не прийти сразу же после её генерации
				string checksum = Misc.GetMD5(softtype + lli.m_code + lli.m_deactivate_datetime.ToString("yyyy-MM-dd HH:mm:ss"));
				// A non-matching answer is skipped without changes, so it is asked for again on
				// the next call.
				if (checksum != ld[0]["lic_guid"])
					continue;

				ActivateLicense(lli, softtype);
			}
		}

		/// <summary>
		/// Проверка существования лицензии в базе
		/// </summary>
		/// <param name="edrpou">Код ЄДРПОУ лицензии</param>
		/// <param name="licguid">GUID лицензии</param>
		/// <returns>Результат</returns>
		internal bool IsLicenseExists(string edrpou, string licguid) {
			SQLiteWhereCondition swhere = new SQLiteWhereCondition();
			swhere.AddCondition("lic_edrpou", edrpou);
			swhere.AddCondition("lic_guid", licguid);

			// A found row is recognised by a nonzero o_id. A missing row gives 0.
			return Misc.ToInt32Safe(m_sqlc.GetOneFieldValue("t_license", "o_id", swhere)) != 0;
		}

		/// <summary>
		/// Определение, кто делал последний заказ по определенному коду ЄДРПОУ
		/// </summary>
		/// <param name="edrpou">Код ЄДРПОУ лицензии</param>
		/// <param name="softtype">Тип ПО</param>
		/// <returns>ID клиента</returns>
		internal int GetWhoLastOrdered(string edrpou, string softtype) {
			// Returns 0 when no license for this code and soft type exists.
			return Misc.ToInt32Safe(m_sqlc.GetOneFieldValue("t_license, t_order", "c_id", string.Format("t_license.o_id=t_order.o_id and lic_edrpou='{0}' and o_soft_type='{1}'", EscapeSql(edrpou), EscapeSql(softtype)), new SQLiteSorting("lic_deactivate_datetime", 1)));
		}

		/// <summary>
		/// Получение лицензии
		/// </summary>
		/// <param name="lic_id">ID лицензии</param>
		/// <returns>Лицензия</returns>
		internal LocalLicense GetLicense(int lic_id) {
			LocalLicense ll = new LocalLicense();
			LocalLicenseItem lli = new LocalLicenseItem();

			SQLiteFields sf = new SQLiteFields();
			sf.Add("lic_edrpou");
			sf.Add("lic_guid");
			sf.Add("lic_activate_datetime");
			sf.Add("lic_deactivate_datetime");
			sf.Add("lic_valid");
			sf.Add("lic_test");
			sf.Add("o_id");
			SQLiteTable st = m_sqlc.Select("t_license", sf, new SQLiteWhereCondition("lic_id", lic_id));
			// An unknown ID yields an empty LocalLicense (Count 0). SaveLicense relies on this.
			if (st.Count == 0)
				return ll;

			lli.m_code = st[0]["lic_edrpou"];
			lli.m_activate_datetime = Misc.ToDateTimeSafe(st[0]["lic_activate_datetime"]);
			lli.m_deactivate_datetime = Misc.ToDateTimeSafe(st[0]["lic_deactivate_datetime"]);
			lli.m_licguid = st[0]["lic_guid"];
			lli.m_lic_id = lic_id;
			lli.m_test = st[0]["lic_test"] == "1";
			lli.m_valid = st[0]["lic_valid"] == "1";

			ll.m_o_id = Misc.ToInt32Safe(st[0]["o_id"]);

			sf.Clear();
			sf.Add("ld_key");
			sf.Add("ld_value");
			st = m_sqlc.Select("t_license_data", sf, new SQLiteWhereCondition("lic_id", lic_id));
			foreach (SQLiteRow sr in st)
				lli.m_details.Add(sr["ld_key"], sr["ld_value"]);

			ll.Add(lli);

			sf.Clear();
			sf.Add("o_guid");
			sf.Add("o_date");
			sf.Add("c_id");
			sf.Add("o_soft_type");
			// The order is read after the license row because its ID comes from there. The
			// customer is read after the order for the same reason.
			st = m_sqlc.Select("t_order", sf, new SQLiteWhereCondition("o_id", ll.m_o_id));
			if (st.Count > 0) {
				ll.m_oguid = st[0]["o_guid"];
				ll.m_softtype = st[0]["o_soft_type"];
				ll.m_c_id = Misc.ToInt32Safe(st[0]["c_id"]);
			}

			sf.Clear();
			sf.Add("c_guid");
			sf.Add("c_name");
			sf.Add("c_edrpou");
			sf.Add("c_jur_address");
			sf.Add("c_post_address");
			sf.Add("c_contact");
			sf.Add("c_email");
			sf.Add("c_phone");
			sf.Add("c_ru_guid");
			sf.Add("c_ru_login");
			sf.Add("c_region_id");
			st = m_sqlc.Select("t_customer", sf, new SQLiteWhereCondition("c_id", ll.m_c_id));
			if (st.Count > 0) {
				ll.m_c_guid = st[0]["c_guid"];
				ll.m_c_name = st[0]["c_name"];
				ll.m_c_edrpou = st[0]["c_edrpou"];
				ll.m_c_jur_address = st[0]["c_jur_address"];
				ll.m_c_post_address = st[0]["c_post_address"];
				ll.m_c_contact = st[0]["c_contact"];
				ll.m_c_email = st[0]["c_email"];
				ll.m_c_phone = st[0]["c_phone"];
				ll.m_ru_guid = st[0]["c_ru_guid"];
				ll.m_ru_login = st[0]["c_ru_login"];
				ll.m_c_region = Misc.ToInt32Safe(st[0]["c_region_id"]);
			}

			return ll;
		}

		/// <summary>
		/// Получение внешнего кода региона
		/// </summary>
		/// <param name="r_id">ID региона</param>
		/// <returns>Внешний код региона</returns>
		internal string GetRegionOutCode(int r_id) {
			return m_sqlc.GetOneFieldValue("t_region", "fid", new SQLiteWhereCondition("f_site_id", r_id));
		}

		/// <summary>
		/// Получение ID действующей лицензии по коду ЄДРПОУ
		/// </summary>
		/// <param name="edrpou">Код ЄДРПОУ</param>
		/// <param name="softtype">Тип ПО</param>
		/// <returns>ID лицензии</returns>
		internal int GetAvailableLicense(string edrpou, string softtype) {
			// The license that runs longest is chosen first. Ties go to the most recently inserted
			// row.
			SQLiteTable st = m_sqlc.SelectQuery(string.Format("select lic_id, lic_deactivate_datetime from t_license, t_order where t_license.o_id=t_order.o_id and lic_valid='1' and o_soft_type='{0}' and lic_edrpou='{1}' order by lic_deactivate_datetime desc, lic_id desc", EscapeSql(softtype), EscapeSql(edrpou)));

			if (st.Count == 0)
				return 0;
			else
				return Misc.ToInt32Safe(st[0]["lic_id"]);
		}

		/// <summary>
		/// Получение списка действующих лицензий данного типа ПО
		/// </summary>
		/// <param name="softtype">Тип ПО</param>
		/// <param name="hideinvalid">Скрывать просроченные лицензии</param>
		/// <returns>Список ID лицензий</returns>
		internal List<int> GetAvailableLicenses(string softtype, bool hideinvalid) {
			List<int> res = new List<int>();
			// hideinvalid compares against SQLite's date('now') (the UTC date), not against
			// GetCurrentDateTime().
			SQLiteTable st = m_sqlc.SelectQuery(string.Format("select lic_edrpou, max(lic_deactivate_datetime) as lic_deactivate_datetime from t_license, t_order where t_license.o_id=t_order.o_id and lic_valid='1' and o_soft_type='{0}' {1} group by lic_edrpou order by lic_edrpou asc", EscapeSql(softtype), hideinvalid ? "and lic_deactivate_datetime > date('now')" : ""));
			if (st.Count == 0)
				return res;

			SQLiteWhereCondition swhere;
			int lic_id;
			foreach (SQLiteRow sr in st) {
				swhere = new SQLiteWhereCondition();
				// Maps each code's latest deactivation time back to a lic_id. A pair with no match
				// is skipped.
				swhere.AddCondition("lic_edrpou", sr["lic_edrpou"]);
				swhere.AddCondition("lic_deactivate_datetime", sr["lic_deactivate_datetime"]);
				lic_id = Misc.ToInt32Safe(m_sqlc.GetOneFieldValue("t_license", "lic_id", swhere));
				if (lic_id != 0)
					res.Add(lic_id);
			}

			return res;
		}

		/// <summary>
		/// Получение ID клиента по GUID регистратуры медицинской реформы
		/// </summary>
		/// <param name="ruguid">GUID регистратуры медицинской реформы</param>
		/// <returns>ID клиента</returns>
		internal int GetCustomerByRuGUID(string ruguid) {
			return Misc.ToInt32Safe(m_sqlc.GetOneFieldValue("t_customer", "c_id", string.Format("c_ru_guid='{0}'", EscapeSql(ruguid))));
		}

		/// <summary>
		/// Получение ID клиента по внешнему (используемому при обмене с сервером) GUID клиента
		/// </summary>
		/// <param name="cguid">Внешний (используемый при обмене с сервером) GUID клиента</param>
		/// <returns>ID клиента</returns>
		internal int GetCustomerByCGUID(string cguid) {
			return Misc.ToInt32Safe(m_sqlc.GetOneFieldValue("t_customer", "c_id", string.Format("c_guid='{0}'", EscapeSql(cguid))));
		}

		/// <summary>
		/// Сохранение лицензии как файла
		/// </summary>
		/// <param name="lic_id">ID лицензии</param>
		/// <param name="fn">Имя файла</param>
		/// <returns>Результат</returns>
		internal bool SaveLicense(int lic_id, string fn) {
			LocalLicense ll = GetLicense(lic_id);
			if (ll.Count == 0)
				return false;

			return ll.Save(fn);
		}

		/// <summary>
		/// Загрузка лицензии из файла
		/// </summary>
		/// <param name="fn">Имя файла</param>
		/// <returns>Результат: ID только что загруженной лицензии</returns>
		internal int LoadLicense(string fn) {
			LocalLicense ll = new LocalLicense();
			if ((!ll.Load(fn)) || (ll.Count == 0))
				return 0;

			// если уже существует - отмена
			if (IsLicenseExists(ll.FirstItem.m_code, ll.FirstItem.m_licguid))
				return 0;

			// определение есть ли указанный пользователь в базе
			ll.m_c_id = Misc.ToInt32Safe(m_sqlc.GetOneFieldValue("t_customer", "c_id", string.Format("c_edrpou='{0}'", EscapeSql(ll.m_c_edrpou))));
			bool fNewCustomer = false;
			if (ll.m_c_id == 0) {
				// "" rather than null, so a failure shows the default warning.
				ll.m_c_id = AddCustomer(ll, "");
				// Only a customer created here is removed if a later step fails.
				fNewCustomer = true;
			}
			if (ll.m_c_id == 0)
				return 0;

			// добавление заказа
			ll.m_o_id = AddOrder(ll, "");
			if (ll.m_o_id == 0) {
				if (fNewCustomer)
					DeleteCustomer(ll.m_c_id, "");
				return 0;
			}

			// создание лицензии
			ll.FirstItem.m_lic_id = AddLicenses(ll, "");

			// Validity is recomputed from the file's GUID and dates. This call does nothing if the
			// insert failed, which is checked next.
			ActivateLicense(ll.FirstItem, ll.m_softtype);

			if (ll.FirstItem.m_lic_id == 0) {
				if (fNewCustomer)
					DeleteCustomer(ll.m_c_id, "");
				// Rollback undoes in reverse order: customer (if new here), then order.
				DeleteOrder(ll.m_o_id);
				return 0;
			}

			return ll.FirstItem.m_lic_id;
		}

		#endregion
	}
}

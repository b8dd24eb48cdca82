using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Configuration;
using System.Security.Cryptography;
using System.IO;
using System.Reflection;

namespace Meldato
{
	public class Licensing
	{
		public const string ECSoftType_MeldatoZvit = "eczv";
		public const string ECSoftType_MeldatoSVFin = "ecsvfin";
		public const string ECSoftType_AlneNor = "ecidzr";

		// Тип програмного продукту, для якого перевіляється ліцензія
		private string m_secsofttype;
		// Ознака відображення ліцензій, що стали недійсними 
		private bool m_bhideinvalid;
		// Поточна дата/час програми
		// максимальна дата/час активізації ліцензій встановлюється в якості поточного.
		// Це зроблено для того, щоб знизити ризик зміни дати/часу програми в результаті
		// зміни дати/часу на комп'ютері 
		private DateTime m_currentdatetime;

		public Licensing()
		{
			InitializeCurrentDatetime();

			// будемо вважати що структура локальної бази та необхідні данні завжди присутні
			// це робиться всередині конструктора з метою оптимізації перевірки
			LocalLicenseMgr ll = new LocalLicenseMgr();
		}

		public string ECSoftType
		{
			get { return m_secsofttype; }
			set { m_secsofttype = value; }
		}

		public bool HideInvalid
		{
			get { return m_bhideinvalid; }
			set { m_bhideinvalid = value; }
		}

		/// <summary>
		/// Инициализация поточної дати на машине
		/// Для того чтобы проверить наколько сервер отличается от локальной машини
		/// определяем какая дата больше сервера или локальной и записываем ее в локаль
		/// свойство. Если сервер недоступен то методы обращение к нему возвращают
		/// дату 1 января 0001 года
		/// </summary>
		protected void InitializeCurrentDatetime()
		{
			string soption = "currentdatetime";
			string sval = Options.GetOption(soption, DateTime.MinValue.ToString("yyyy-MM-dd HH:mm:ss"));
			DateTime dup = DateTime.MinValue;
			// If the stored text cannot be parsed, TryParse leaves dup at DateTime.MinValue, so
			// any server or local time wins.
			DateTime.TryParse(sval, out dup);
			WSSoftMeldatoUA wssoft = new WSSoftMeldatoUA();
			DateTime dserver = wssoft.GetServerDateTime();
			// The stored value only ever moves forward: a server time is taken only if it is not
			// earlier than the stored one, and the local clock only if it is not earlier either.
			// If the server is unreachable and the clock has been set back, the stored time is
			// kept, so turning the clock back does not turn the program date back.
			if (dserver != DateTime.MinValue && dup <= dserver)
				m_currentdatetime = dserver;
			else if (dup <= DateTime.Now)
				m_currentdatetime = DateTime.Now;
			else
				m_currentdatetime = dup;
			// Если дата поточна - нет максимальног значення запишем ее в настройки
			Options.SetOption("currentdatetime", m_currentdatetime.ToString("yyyy-MM-dd HH:mm:ss"));
		}

		/// <summary>
		/// Возвращает наиболее подходящую акивную лицензию
		/// код в коде має бути встановлено SoftType
		/// </summary>
		/// <param name="edrpou"></param>
		/// <returns></returns>
		public LicenseItem GetAvailableLicense(string edrpou)
		{
			int lic_id;

			LocalLicenseMgr lm = new LocalLicenseMgr();
			// Invalid licenses are updated and paid ones checked before selection, so the chosen
			// license reflects their current state.
			lm.UpdateInvalidLicenses(ECSoftType);
			lm.CheckPaidLicenses(ECSoftType);
			lic_id = lm.GetAvailableLicense(edrpou, ECSoftType);
			if (lic_id == 0)
				return LicenseItem.Empty;

			return GetLicense(lic_id);
		}

		private LicenseItem GetLicense(int lic_id)
		{
			if (lic_id == 0)
				return LicenseItem.Empty;

			LocalLicenseMgr lm = new LocalLicenseMgr();
			LocalLicense l = lm.GetLicense(lic_id);
			if (l.Count == 0)
				return LicenseItem.Empty;

			LicenseItem litem = new LicenseItem();
			litem.Edrpou = l.FirstItem.m_code;
			litem.ID = l.FirstItem.m_lic_id;
			litem.Guid = l.FirstItem.m_licguid;
			litem.ActivateTime = l.FirstItem.m_activate_datetime;
			litem.DeactivateTime = l.FirstItem.m_deactivate_datetime;
			litem.Valid = l.FirstItem.m_valid;
			litem.Test = l.FirstItem.m_test;
			// Customer properties are added only when the license code matches the customer
			// EDRPOU.
			if (l.FirstItem.m_code == l.m_c_edrpou)
			{
				litem.Properties.Add("c_name", l.m_c_name);
				litem.Properties.Add("c_edrpou", l.m_c_edrpou);
				litem.Properties.Add("c_jur_address", l.m_c_jur_address);
				litem.Properties.Add("c_post_address", l.m_c_post_address);
				litem.Properties.Add("c_contact", l.m_c_contact);
				litem.Properties.Add("c_email", l.m_c_email);
				litem.Properties.Add("c_phone", l.m_c_phone);
				litem.Properties.Add("c_region", lm.GetRegionOutCode(l.m_c_region));
			}

			foreach (KeyValuePair<string, string> kvp in l.FirstItem.m_details)
				litem.Properties.Add(kvp.Key, kvp.Value);

			return litem;
		}

		public LicenseItems GetAvailableLicences()
		{
			LocalLicenseMgr lm = new LocalLicenseMgr();
			lm.UpdateInvalidLicenses(ECSoftType);
			lm.CheckPaidLicenses(ECSoftType);
			LicenseItems litems = new LicenseItems();
			List<int> lilist = lm.GetAvailableLicenses(ECSoftType, HideInvalid);
			foreach (int lic_id in lilist)
			{
				LicenseItem litem = GetLicense(lic_id);
				// Items are keyed by EDRPOU, so if two available licenses share a code, adding the
				// second may fail depending on LicenseItems.
				litems.Add(litem.Edrpou, litem);
			}
			return litems;
		}

		public bool AddOldStyleLicense(out string edrpou, out bool bisnew)
		{
			edrpou = "";
			bisnew = false;
			// Old-style registration codes apply only to the eczv product type; any other type
			// returns false without showing a dialog.
			if (ECSoftType != ECSoftType_MeldatoZvit)
				return false;

			RegisterOldStyleForm ror = new RegisterOldStyleForm();
			if (ror.ShowDialog() != DialogResult.OK || ror.Code == "")
				return false;

			RegCodeOldStyle oldstyle = new RegCodeOldStyle();
			RegCodeOldStyle.DecodeErrors decode_result = oldstyle.Decode(ror.Code, m_currentdatetime);

			switch (decode_result)
			{
				case RegCodeOldStyle.DecodeErrors.DecodeFail:
					MessageBox.Show(LicensingRes.str_error_parsing_oldstyle_license, LicensingRes.str_message_box_title
						, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
				case RegCodeOldStyle.DecodeErrors.DecodeFree:
					MessageBox.Show(LicensingRes.str_error_parsing_oldstyle_license_free, LicensingRes.str_message_box_title
						, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
				case RegCodeOldStyle.DecodeErrors.DecodeInvalidDate:
					MessageBox.Show(LicensingRes.str_error_parsing_oldstyle_license_date, LicensingRes.str_message_box_title
						, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
				case RegCodeOldStyle.DecodeErrors.DecodeNotECZ:
					MessageBox.Show(LicensingRes.str_error_parsing_oldstyle_license_ecz, LicensingRes.str_message_box_title
						, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
			}

			// сначала ищем покупателя в локальной базе
			// затем в локальной базе пробуем найти для нее предыдущий номер заказа
			// если покупатель не найден - заводим заново
			// если покупатель найден и номер заказа не найден - также заводим новый номер заказа для покупателя
			// если номер заказа найден - просматриваем данные лицензии
			// если лицензия найдена то выходим если нет - заносим новую но покупатель остаеться старый
			LocalLicenseMgr lmgr = new LocalLicenseMgr();
			LocalLicense l = new LocalLicense();
			l.m_c_edrpou = oldstyle.Edrpou;
			l.m_c_id = lmgr.GetWhoLastOrdered(oldstyle.Edrpou, ECSoftType);
			edrpou = oldstyle.Edrpou;
			// The license guid is derived only from the product type, EDRPOU and expiry, so
			// importing the same code twice gives the same guid and is caught by IsLicenseExists
			// for a known customer.
			string licguid = Misc.GetMD5(ECSoftType_MeldatoZvit + oldstyle.Edrpou + oldstyle.ValidUntil.ToString("yyyy-MM-dd HH:mm:ss"));

			// A zero id means no customer has ordered this product for this EDRPOU; a new customer
			// is created with only the code filled in.
			if (l.m_c_id == 0)  // если покупатель не найден то заводим лицензию на его данные используем ориентировочные
			{
				bisnew = true;
				l.m_c_edrpou = oldstyle.Edrpou;
				l.m_c_id = lmgr.AddCustomer(l, LicensingRes.str_error_adding_oldstyle_license);
				if (l.m_c_id == 0)
					return false;
			}
			else
			{ // покупатель найден, проверим лицензию на совпадение если такая найдена - выходим
				// Returning true here reports success without adding anything, since an identical
				// license already exists for this customer.
				if (lmgr.IsLicenseExists(oldstyle.Edrpou, licguid))
					return true;
			}

			// вводим заказ с набором лицензий одной
			l.m_softtype = ECSoftType;
			l.m_o_id = lmgr.AddOrder(l, "");
			// On failure only a customer created in this call is deleted; an existing customer is
			// left untouched.
			if (l.m_o_id == 0)
			{
				if (bisnew) // если нет заказа и покупатель только что вставили его удалим
					lmgr.DeleteCustomer(l.m_c_id, "");
				return false;
			}

			// вводим набор лицензий
			LocalLicenseItem li = new LocalLicenseItem();
			li.m_licguid = licguid;
			li.m_code = oldstyle.Edrpou;
			li.m_activate_datetime = DateTime.Now;
			li.m_deactivate_datetime = oldstyle.ValidUntil;
			l.Add(li);
			l.FirstItem.m_lic_id = lmgr.AddLicenses(l, "");
			// ActivateLicense runs before the id is checked, so it is also called when AddLicenses
			// returned zero.
			lmgr.ActivateLicense(l.FirstItem, ECSoftType);
			// Rolls back in reverse order of creation: the new customer, then the order.
			if (l.FirstItem.m_lic_id == 0)
			{
				// если не сохранились лицензии добавленного в этой версии удалим покупателя
				if (bisnew)
					lmgr.DeleteCustomer(l.m_c_id, "");
				// так же надоудалить заказ
				lmgr.DeleteOrder(l.m_o_id);
				return false;
			}
			return true;
		}

		public static bool ValidateEnvironment()
		{
			string s = Configuration.GetConfigValue(true, "LicenseDatabaseFolder");
			// A configured folder is used only if the database file is actually present there;
			// otherwise the default locations are searched and the result is saved to
			// configuration.
			if (s == "" || !File.Exists(Path.Combine(s, SQLiteClientSettings.DatabaseFileName)))
			{
				s = GetDefaultDatabasePath();
				if (s == "" )
				{
					MessageBox.Show(LicensingRes.str_error_no_lic_database, LicensingRes.str_message_box_title
						, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
				}
				Configuration.SetConfigValue(true, "LicenseDatabaseFolder", s);
			}
			SQLiteClientSettings.DatabaseFolder = s;

			return true;
		}

        public static string GetDefaultDatabasePath()
        {
            // The common application data folder is checked before the program folder, so a shared
            // database takes priority.
            string s = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Meldato\\Licensing");
            if (File.Exists(Path.Combine(s, SQLiteClientSettings.DatabaseFileName)))
                return s;

            s = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            if (File.Exists(Path.Combine(s, SQLiteClientSettings.DatabaseFileName)))
                return s;

            return "";
        }

		public DialogResult ShowLicenseManager()
		{
			LicenseManagerForm lmf = new LicenseManagerForm(ECSoftType);
			return lmf.ShowDialog();
		}

		public DialogResult AddLicense()
		{
			LicenseAddForm laf = new LicenseAddForm(ECSoftType);
			return laf.ShowDialog();
		}

		public bool LoadLicense(string fn)
		{
			LocalLicenseMgr lmgr = new LocalLicenseMgr();
			int lic_id = lmgr.LoadLicense(fn);
			// LoadLicense signals failure with a license id of zero.
			if (lic_id == 0)
				return false;
			return true;
		}

	}
}

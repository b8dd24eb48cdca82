/*
 * A wizard step form that collects the customer's details for a license being added and writes
 * them into the license object reached through m_laform. OnBeforeShow loads the region list once,
 * resets the license object's customer fields, and prefills the controls. The prefill comes from
 * the web service when m_ru_guid is set, and from the local t_customer row matching m_c_id
 * otherwise. The registration checkbox enables or clears the login and password boxes, and those
 * boxes are shown only for the ctNew customer type. OnBeforeNext checks the input in a fixed order
 * and copies every field into the license object only when all checks pass.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Meldato
{
	/// <summary>
	/// Holds no customer state of its own. Everything entered ends up in m_laform.m_lic, which the
	/// other wizard steps share.
	/// </summary>
	class LicenseStageCustomerEditForm : LicenseStageFormBase
	{
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		internal System.Windows.Forms.ComboBox c_region;
		internal System.Windows.Forms.Label label18;
		internal System.Windows.Forms.Label label17;
		internal System.Windows.Forms.TextBox c_edrpou;
		internal System.Windows.Forms.Label label8;
		internal System.Windows.Forms.TextBox c_email;
		internal System.Windows.Forms.Label label6;
		internal System.Windows.Forms.TextBox c_phone;
		internal System.Windows.Forms.Label label5;
		internal System.Windows.Forms.Label label2;
		internal System.Windows.Forms.Label label3;
		internal System.Windows.Forms.TextBox c_contact;
		internal System.Windows.Forms.TextBox c_jur_address;
		internal System.Windows.Forms.TextBox c_name;
		internal System.Windows.Forms.Label label4;
		internal System.Windows.Forms.TextBox c_post_address;
		/// <summary>
		/// Drives the login and password controls through c_reg_at_eid_CheckedChanged. When it is
		/// checked, OnBeforeNext also runs the login and password checks.
		/// </summary>
		private System.Windows.Forms.CheckBox c_reg_at_eid;
		private System.Windows.Forms.Label lbl_password;
		private System.Windows.Forms.TextBox ru_password;
		private System.Windows.Forms.Label lbl_login;
		private System.Windows.Forms.TextBox ru_login;
		private System.Windows.Forms.Label lbl_password2;
		private System.Windows.Forms.TextBox ru_password2;
		private System.Windows.Forms.CheckBox c_subscribe;

		/// <summary>
		/// Disposes the designer component container if one exists, then lets the base form release
		/// its controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls inside panel1. TabIndex runs top to bottom from 0 to 23, so Tab
		/// follows the visual order. The panel is anchored on all four sides, so it stretches with
		/// the form.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.c_subscribe = new System.Windows.Forms.CheckBox();
			this.lbl_password2 = new System.Windows.Forms.Label();
			this.ru_password2 = new System.Windows.Forms.TextBox();
			this.c_reg_at_eid = new System.Windows.Forms.CheckBox();
			this.lbl_password = new System.Windows.Forms.Label();
			this.ru_password = new System.Windows.Forms.TextBox();
			this.lbl_login = new System.Windows.Forms.Label();
			this.ru_login = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.c_post_address = new System.Windows.Forms.TextBox();
			this.c_region = new System.Windows.Forms.ComboBox();
			this.label18 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.c_edrpou = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.c_email = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.c_phone = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.c_contact = new System.Windows.Forms.TextBox();
			this.c_jur_address = new System.Windows.Forms.TextBox();
			this.c_name = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.Controls.Add(this.c_subscribe);
			this.panel1.Controls.Add(this.lbl_password2);
			this.panel1.Controls.Add(this.ru_password2);
			this.panel1.Controls.Add(this.c_reg_at_eid);
			this.panel1.Controls.Add(this.lbl_password);
			this.panel1.Controls.Add(this.ru_password);
			this.panel1.Controls.Add(this.lbl_login);
			this.panel1.Controls.Add(this.ru_login);
			this.panel1.Controls.Add(this.label4);
			this.panel1.Controls.Add(this.c_post_address);
			this.panel1.Controls.Add(this.c_region);
			this.panel1.Controls.Add(this.label18);
			this.panel1.Controls.Add(this.label17);
			this.panel1.Controls.Add(this.c_edrpou);
			this.panel1.Controls.Add(this.label8);
			this.panel1.Controls.Add(this.c_email);
			this.panel1.Controls.Add(this.label6);
			this.panel1.Controls.Add(this.c_phone);
			this.panel1.Controls.Add(this.label5);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.c_contact);
			this.panel1.Controls.Add(this.c_jur_address);
			this.panel1.Controls.Add(this.c_name);
			this.panel1.Location = new System.Drawing.Point(12, 35);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(511, 367);
			this.panel1.TabIndex = 0;

			// 
			// c_subscribe
			// 
			this.c_subscribe.Location = new System.Drawing.Point(155, 219);
			this.c_subscribe.Name = "c_subscribe";
			this.c_subscribe.Size = new System.Drawing.Size(350, 30);
			this.c_subscribe.TabIndex = 16;
			this.c_subscribe.Text = "Я хочу отримувати новини від Емкон (в тому числі, щодо оновлення програмного забезпечення) електронною поштою";
			this.c_subscribe.UseVisualStyleBackColor = true;
			// 
			// lbl_password2
			// 
			this.lbl_password2.AutoSize = true;
			this.lbl_password2.Location = new System.Drawing.Point(3, 336);
			this.lbl_password2.Name = "lbl_password2";
			this.lbl_password2.Size = new System.Drawing.Size(87, 13);
			this.lbl_password2.TabIndex = 22;
			this.lbl_password2.Text = "Пароль ще раз:";
			// 
			// ru_password2
			// 
			this.ru_password2.Location = new System.Drawing.Point(155, 333);
			this.ru_password2.Name = "ru_password2";
			this.ru_password2.PasswordChar = '*';
			this.ru_password2.Size = new System.Drawing.Size(207, 20);
			this.ru_password2.TabIndex = 23;
			// 
			// c_reg_at_eid
			// 
			this.c_reg_at_eid.AutoSize = true;
			this.c_reg_at_eid.Location = new System.Drawing.Point(155, 255);
			this.c_reg_at_eid.Name = "c_reg_at_eid";
			this.c_reg_at_eid.Size = new System.Drawing.Size(161, 17);
			this.c_reg_at_eid.TabIndex = 17;
			this.c_reg_at_eid.Text = "Зареєструвати в Meldato.ID";
			this.c_reg_at_eid.UseVisualStyleBackColor = true;
			this.c_reg_at_eid.CheckedChanged += new System.EventHandler(this.c_reg_at_eid_CheckedChanged);
			// 
			// lbl_password
			// 
			this.lbl_password.AutoSize = true;
			this.lbl_password.Location = new System.Drawing.Point(3, 310);
			this.lbl_password.Name = "lbl_password";
			this.lbl_password.Size = new System.Drawing.Size(48, 13);
			this.lbl_password.TabIndex = 20;
			this.lbl_password.Text = "Пароль:";
			// 
			// ru_password
			// 
			this.ru_password.Location = new System.Drawing.Point(155, 307);
			this.ru_password.Name = "ru_password";
			this.ru_password.PasswordChar = '*';
			this.ru_password.Size = new System.Drawing.Size(207, 20);
			this.ru_password.TabIndex = 21;
			// 
			// lbl_login
			// 
			this.lbl_login.AutoSize = true;
			this.lbl_login.Location = new System.Drawing.Point(3, 284);
			this.lbl_login.Name = "lbl_login";
			this.lbl_login.Size = new System.Drawing.Size(37, 13);
			this.lbl_login.TabIndex = 18;
			this.lbl_login.Text = "Логін:";
			// 
			// ru_login
			// 
			this.ru_login.Location = new System.Drawing.Point(155, 281);
			this.ru_login.Name = "ru_login";
			this.ru_login.Size = new System.Drawing.Size(207, 20);
			this.ru_login.TabIndex = 19;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(3, 118);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(94, 13);
			this.label4.TabIndex = 8;
			this.label4.Text = "Поштова адреса:";
			// 
			// c_post_address
			// 
			this.c_post_address.Location = new System.Drawing.Point(155, 115);
			this.c_post_address.Name = "c_post_address";
			this.c_post_address.Size = new System.Drawing.Size(350, 20);
			this.c_post_address.TabIndex = 9;
			// 
			// c_region
			// 
			this.c_region.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.c_region.FormattingEnabled = true;
			this.c_region.Location = new System.Drawing.Point(155, 63);
			this.c_region.Name = "c_region";
			this.c_region.Size = new System.Drawing.Size(207, 21);
			this.c_region.TabIndex = 5;
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.Location = new System.Drawing.Point(3, 66);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(42, 13);
			this.label18.TabIndex = 4;
			this.label18.Text = "Регіон:";
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Location = new System.Drawing.Point(3, 14);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(117, 13);
			this.label17.TabIndex = 0;
			this.label17.Text = "Ідентифікаційний код:";
			// 
			// c_edrpou
			// 
			this.c_edrpou.Location = new System.Drawing.Point(155, 11);
			this.c_edrpou.Name = "c_edrpou";
			this.c_edrpou.Size = new System.Drawing.Size(98, 20);
			this.c_edrpou.TabIndex = 1;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(3, 196);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(146, 13);
			this.label8.TabIndex = 14;
			this.label8.Text = "Адреса електронної пошти:";
			// 
			// c_email
			// 
			this.c_email.Location = new System.Drawing.Point(155, 193);
			this.c_email.Name = "c_email";
			this.c_email.Size = new System.Drawing.Size(207, 20);
			this.c_email.TabIndex = 15;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(3, 170);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(55, 13);
			this.label6.TabIndex = 12;
			this.label6.Text = "Телефон:";
			// 
			// c_phone
			// 
			this.c_phone.Location = new System.Drawing.Point(155, 167);
			this.c_phone.Name = "c_phone";
			this.c_phone.Size = new System.Drawing.Size(207, 20);
			this.c_phone.TabIndex = 13;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(3, 144);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(96, 13);
			this.label5.TabIndex = 10;
			this.label5.Text = "Контактна особа:";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(3, 92);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(106, 13);
			this.label2.TabIndex = 6;
			this.label2.Text = "Місцезнаходження:";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(3, 40);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(118, 13);
			this.label3.TabIndex = 2;
			this.label3.Text = "Повне найменування:";
			// 
			// c_contact
			// 
			this.c_contact.Location = new System.Drawing.Point(155, 141);
			this.c_contact.Name = "c_contact";
			this.c_contact.Size = new System.Drawing.Size(207, 20);
			this.c_contact.TabIndex = 11;
			// 
			// c_jur_address
			// 
			this.c_jur_address.Location = new System.Drawing.Point(155, 89);
			this.c_jur_address.Name = "c_jur_address";
			this.c_jur_address.Size = new System.Drawing.Size(350, 20);
			this.c_jur_address.TabIndex = 7;
			// 
			// c_name
			// 
			this.c_name.Location = new System.Drawing.Point(155, 37);
			this.c_name.Name = "c_name";
			this.c_name.Size = new System.Drawing.Size(350, 20);
			this.c_name.TabIndex = 3;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.label1.Location = new System.Drawing.Point(12, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(168, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Інформація про замовника";
			// 
			// LicenseStageCustomerEditForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(535, 414);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.label1);
			this.Name = "LicenseStageCustomerEditForm";
			this.Text = "LicenseStageCustomerEditForm";
			this.Load += new System.EventHandler(this.LicenseStageCustomerEditForm_Load);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		/// <summary>
		/// Passes laform to the base class, which makes it available here as m_laform.
		/// </summary>
		public LicenseStageCustomerEditForm(LicenseAddForm laform) : base(laform)
		{
			InitializeComponent();
		}

		/// <summary>
		/// Stays null until the region list is first loaded. The null check in the Load handler
		/// uses it as a run-once flag, so t_region is queried only once, however often the handler
		/// is called.
		/// </summary>
		ComboBoxHelper m_region_helper = null;
		private void LicenseStageCustomerEditForm_Load(object sender, EventArgs e)
		{
			if (m_region_helper == null) {
				m_region_helper = new ComboBoxHelper(c_region);
				SQLiteClient sqlite = new SQLiteClient(SQLiteClientSettings.DatabasePath, SQLiteClientSettings.Password);
				SQLiteFields fields = new SQLiteFields();
				fields.Add("f_site_id");
				fields.Add("fname");
				// Reads the f_site_id and fname columns of every region, sorted by f_site_id, with
				// an empty condition string. The helper then binds f_site_id as the item value,
				// matching the region IDs assigned to Value later.
				SQLiteTable tableregions = sqlite.Select("t_region", fields, "", new SQLiteSorting("f_site_id"));
				m_region_helper.LoadData(tableregions, "f_site_id", "fname");
			}
		}

		/// <summary>
		/// Runs the checks in order and stops at the first failure, showing its warning and
		/// returning false. When a check fails, m_lic is left exactly as ClearData set it.
		/// </summary>
		internal override bool OnBeforeNext()
		{
			if (c_edrpou.Text == "") {
				MessageBox.Show(LicensingRes.str_licadd_error_no_edrpou, LicensingRes.str_message_box_title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			if (c_name.Text == "") {
				MessageBox.Show(LicensingRes.str_licadd_error_no_name, LicensingRes.str_message_box_title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			if (c_email.Text == "") {
				MessageBox.Show(LicensingRes.str_licadd_error_no_email, LicensingRes.str_message_box_title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			// The format check comes after the empty check, so an empty box gets its own message
			// rather than the invalid-format one.
			if (!Misc.IsValidEmail(c_email.Text)) {
				MessageBox.Show(LicensingRes.str_licadd_error_email_invalid, LicensingRes.str_message_box_title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			if (c_reg_at_eid.Checked) {
				if (ru_login.Text == "") {
					MessageBox.Show(LicensingRes.str_licadd_error_no_login, LicensingRes.str_message_box_title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
				}
				// The login is checked on the server before the password checks. This means a
				// network call is made even when the password is still empty.
				WSSoftMeldatoUA ws = new WSSoftMeldatoUA();
				if (ws.CheckLoginExists(ru_login.Text)) {
					MessageBox.Show(LicensingRes.str_licadd_error_login_exists, LicensingRes.str_message_box_title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
				}
				if (ru_password.Text == "") {
					MessageBox.Show(LicensingRes.str_licadd_error_no_password, LicensingRes.str_message_box_title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
				}
				if (ru_password.Text != ru_password2.Text) {
                    MessageBox.Show(LicensingRes.str_licadd_error_passwords_are_different, LicensingRes.str_message_box_title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
				}
			}
			//Save data
			m_laform.m_lic.m_c_edrpou = c_edrpou.Text;
			m_laform.m_lic.m_c_name = c_name.Text;
			m_laform.m_lic.m_c_jur_address = c_jur_address.Text;
			m_laform.m_lic.m_c_post_address = c_post_address.Text;
			// The selected region's value is turned into an int through ToInt32Safe before it is
			// stored.
			m_laform.m_lic.m_c_region = Misc.ToInt32Safe(m_region_helper.Value);
			m_laform.m_lic.m_c_contact = c_contact.Text;
			m_laform.m_lic.m_c_phone = c_phone.Text;
			m_laform.m_lic.m_c_email = c_email.Text;
			// These values are copied even when registration is unchecked. In that case the
			// CheckedChanged handler has already emptied both boxes, so empty strings are stored.
			m_laform.m_lic.m_ru_login = ru_login.Text;
			m_laform.m_lic.m_ru_password = ru_password.Text;
			m_laform.m_lic.m_c_subscribe = c_subscribe.Checked;
			return true;
		}

		/// <summary>
		/// Calls the Load handler directly so that m_region_helper exists before its Value is set
		/// below. After the first call, the null guard turns this into a no-op.
		/// </summary>
		internal override void OnBeforeShow()
		{
			LicenseStageCustomerEditForm_Load(this, new EventArgs());
			// Resets only the license object's fields, not the controls. The controls are
			// overwritten below only when data is found.
			ClearData();
			c_subscribe.Checked = true;
			// Setting Checked to its current value raises no CheckedChanged event. The handler is
			// therefore called explicitly so the login and password boxes end up disabled and
			// empty.
			if (m_laform.m_selectedtype == LicenseAddForm.CustomerType.ctNew) {
				c_reg_at_eid.Checked = false;
				c_reg_at_eid_CheckedChanged(this, new EventArgs());
				c_reg_at_eid_Show(true);
			} else {
				c_reg_at_eid_Show(false);
			}
			// Missing keys in the returned dictionary become empty strings. For example, a reply
			// without "ru_region" sets the region helper's Value to "".
			if (m_laform.m_lic.m_ru_guid != "") {
				WSSoftMeldatoUA ws = new WSSoftMeldatoUA();
				Dictionary<string, string> dict = new Dictionary<string, string>();
				ws.GetMeldatoID(m_laform.m_lic.m_ru_guid, ref dict);
				c_edrpou.Text = dict.ContainsKey("ru_edrpou") ? dict["ru_edrpou"] : "";
				c_name.Text = dict.ContainsKey("ru_name") ? dict["ru_name"] : "";
				c_jur_address.Text = dict.ContainsKey("ru_jur_address") ? dict["ru_jur_address"] : "";
				c_post_address.Text = dict.ContainsKey("ru_post_address") ? dict["ru_post_address"] : "";
				m_region_helper.Value = dict.ContainsKey("ru_region") ? dict["ru_region"] : "";
				c_contact.Text = dict.ContainsKey("ru_user_name") ? dict["ru_user_name"] : "";
				c_phone.Text = dict.ContainsKey("ru_user_phone") ? dict["ru_user_phone"] : "";
				c_email.Text = dict.ContainsKey("ru_user_email") ? dict["ru_user_email"] : "";
			} else {
				// The local database is the fallback source, looked up by m_c_id. When no row
				// matches, the controls keep their current text.
				SQLiteClient sqlite = new SQLiteClient(SQLiteClientSettings.DatabasePath, SQLiteClientSettings.Password);
				SQLiteFields fields = new SQLiteFields(SQLiteFilter.All);
				SQLiteTable tablecustomer = sqlite.Select("t_customer", fields, new SQLiteWhereCondition("c_id", m_laform.m_lic.m_c_id));
				if (tablecustomer.Count > 0) {
					c_edrpou.Text = tablecustomer[0]["c_edrpou"];
					c_name.Text = tablecustomer[0]["c_name"];
					c_jur_address.Text = tablecustomer[0]["c_jur_address"];
					c_post_address.Text = tablecustomer[0]["c_post_address"];
					m_region_helper.Value = tablecustomer[0]["c_region_id"];
					c_contact.Text = tablecustomer[0]["c_contact"];
					c_phone.Text = tablecustomer[0]["c_phone"];
					c_email.Text = tablecustomer[0]["c_email"];
				}
			}
		}

		/// <summary>
		/// Leaves m_ru_guid and m_c_id untouched, because OnBeforeShow reads them right after this
		/// call to choose the prefill source. Subscribe is reset to true, the same default as the
		/// field.
		/// </summary>
		void ClearData()
		{
			m_laform.m_lic.m_c_edrpou = "";
			m_laform.m_lic.m_c_name = "";
            m_laform.m_lic.m_c_jur_address = "";
            m_laform.m_lic.m_c_post_address = "";
            m_laform.m_lic.m_c_contact = "";
            m_laform.m_lic.m_c_phone = "";
            m_laform.m_lic.m_c_email = "";
            m_laform.m_lic.m_ru_login = "";
            m_laform.m_lic.m_ru_password = "";
			m_laform.m_lic.m_c_region = 0;
			m_laform.m_lic.m_c_subscribe = true;
		}

		/// <summary>
		/// Unchecking empties all three boxes as well as disabling them. Without this, stale
		/// credentials would be copied into the license by OnBeforeNext.
		/// </summary>
		private void c_reg_at_eid_CheckedChanged(object sender, EventArgs e)
		{
			lbl_login.Enabled = c_reg_at_eid.Checked;
			lbl_password.Enabled = c_reg_at_eid.Checked;
			lbl_password2.Enabled = c_reg_at_eid.Checked;
            if (!c_reg_at_eid.Checked)
                ru_login.Text = "";
            ru_login.Enabled = c_reg_at_eid.Checked;
            if (!c_reg_at_eid.Checked)
                ru_password.Text = "";
            ru_password.Enabled = c_reg_at_eid.Checked;
            if (!c_reg_at_eid.Checked)
                ru_password2.Text = "";
            ru_password2.Enabled = c_reg_at_eid.Checked;
		}

		/// <summary>
		/// Before hiding, this unchecks both checkboxes and reruns the handler. The hidden
		/// credential boxes are left empty, and OnBeforeNext skips the registration checks.
		/// </summary>
		private void c_reg_at_eid_Show(bool bshow)
		{
			if (!bshow) {
				c_subscribe.Checked = false;
				c_reg_at_eid.Checked = false;
				c_reg_at_eid_CheckedChanged(this, new EventArgs());
			}
			c_subscribe.Visible = bshow;
			c_reg_at_eid.Visible = bshow;
			lbl_login.Visible = bshow;
			lbl_password.Visible = bshow;
			lbl_password2.Visible = bshow;
			ru_login.Visible = bshow;
			ru_password.Visible = bshow;
			ru_password2.Visible = bshow;
		}
	}
}

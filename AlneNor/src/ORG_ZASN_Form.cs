namespace AlneNor {
    /// <summary>
    /// The ORG_ZASN page: ORG_ZASN above, and below only the ORG_ZASN_UR rows whose RUS_ZASN
    /// matches the selected row, just as ORG_CSHIP_Form shows ORG_CSHIP.
    /// </summary>
    class ORG_ZASN_Form : ORG_CSHIP_Form {
        public ORG_ZASN_Form() {
            m_stable = "ORG_ZASN";
            m_stable_ur = "ORG_ZASN_UR";
            this.label5.Text = "Перелік засновників, акціонерів, учасників, що відноситься до інформації щодо ная" +
                "вності юридичних осіб, засновником, учасником, акціонером яких є емітент разом з " +
                "особами, визначеними підпунктами 1–3:\r\n";
        }

        protected override Table_2_Form CreateTableForm() {
            return new Table_2_Form(new ORG_ZASN_edit_Form(), new ORG_ZASN_Table_Style());
        }

        /// <summary>
        /// ORG_ZASN_UR has the fields of ORG_CSHIP_UR, so its dialog serves here with another
        /// caption.
        /// </summary>
        protected override Table_2d_Form CreateTableURForm() {
            ORG_CSHIP_UR_edit_Form f = new ORG_CSHIP_UR_edit_Form("");
            f.Text = "Перелік засновників, акціонерів, учасників, що відноситься до інформації щодо наявності юридичних осіб, засновником, учасником, акціонером яких є емітент разом з особами, визначеними підпунктами 1–3";
            return new Table_2d_Form("RUS_ZASN", f, new ORG_ZASN_UR_Table_Style());
        }
    }
}

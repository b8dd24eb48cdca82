namespace AlneNor
{
    /// <summary>
    /// VLA_RES has the fields of VLA_CSHIP; only the captions differ.
    /// </summary>
    class VLA_RES_edit_Form : VLA_CSHIP_edit_Form
    {
        public VLA_RES_edit_Form()
        {
            this.label3.Text = "Постійне місце проживання:";
            this.Text = "Фізичні особи, постійним місцем проживання яких є іноземні держави зони ризику, у структурі власності емітента";
        }
    }
}

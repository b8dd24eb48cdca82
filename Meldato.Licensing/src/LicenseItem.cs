using System;
using System.Collections.Generic;

namespace Meldato
{
    /// <summary>
    /// Ліцензія, яку Licensing віддає програмі
    /// </summary>
    public class LicenseItem
    {
        // Порожня ліцензія: ID = 0
        public static LicenseItem Empty
        {
            get { return new LicenseItem(); }
        }

        public int ID { get; set; }
        public string Edrpou { get; set; } = "";
        public string Guid { get; set; } = "";
        public DateTime ActivateTime { get; set; } = DateTime.MinValue;
        public DateTime DeactivateTime { get; set; } = DateTime.MinValue;
        public bool Valid { get; set; }
        public bool Test { get; set; }
        // Дані замовника та додаткові дані ліцензії
        public Dictionary<string, string> Properties { get; } = new Dictionary<string, string>();
    }

    /// <summary>
    /// Ліцензії за кодом ЄДРПОУ
    /// </summary>
    public class LicenseItems : Dictionary<string, LicenseItem>
    {
    }
}

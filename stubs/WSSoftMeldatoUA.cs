// Stand-in for WSSoftMeldatoUA, the client of the maker's licence server and of its Meldato.ID
// sign-in, which cannot be had here. It holds only the members Meldato.Licensing calls and always
// refuses: no server time, no licence, every login taken, no account data. Written from the
// callers; compiled into Meldato.Licensing.
using System;
using System.Collections.Generic;

namespace Meldato
{
    class WSSoftMeldatoUA
    {
        public enum LicenseStateTypes
        {
            lstOk,
            lstFail
        }

        /// <summary>
        /// No server: DateTime.MinValue, which the callers read as "server unreachable".
        /// </summary>
        public DateTime GetServerDateTime()
        {
            return DateTime.MinValue;
        }

        /// <summary>
        /// No licence is ever given: ld stays as it is.
        /// </summary>
        public LicenseStateTypes GetLicense(string o_guid, string edrpou, string softtype, ref List<Dictionary<string, string>> ld)
        {
            return LicenseStateTypes.lstFail;
        }

        /// <summary>
        /// Every login counts as taken.
        /// </summary>
        public bool CheckLoginExists(string login)
        {
            return true;
        }

        /// <summary>
        /// No account data: dict stays as it is.
        /// </summary>
        public bool GetMeldatoID(string ru_guid, ref Dictionary<string, string> dict)
        {
            return false;
        }
    }
}

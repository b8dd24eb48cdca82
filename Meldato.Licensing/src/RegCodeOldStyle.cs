/*
 * Checks a registration key and, on success, exposes its code, its expiry date and its checksum
 * field through read-only properties. Decode reverses the key's characters, base64-decodes them
 * and splits the text on NUL characters. It then tests the fields in order: the free flag or test
 * code, the product tag, the expiry against the given date, and a CRC32 over bytes built from
 * fields 3, 4 and 2. Any exception, including a key with too few fields, ends as DecodeFail.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Text;

namespace Meldato
{
    class RegCodeOldStyle
    {
        public enum DecodeErrors
        {
            DecodeOk,
            DecodeFail,
            DecodeNotECZ,
            DecodeInvalidDate,
            DecodeFree
        }

        private String m_edrpou = "";

        public String Edrpou
        {
            get
            {
                return m_edrpou;
            }
        }

        private DateTime m_validuntil = new DateTime();

        public DateTime ValidUntil
        {
            get
            {
                return m_validuntil;
            }
        }

        private String m_guid = "";

        public String Guid
        {
            get
            {
                return m_guid;
            }
        }

        /// <summary>
        /// Edrpou and ValidUntil are set before the checksum test, so they can hold values even
        /// when the result is DecodeFail. Guid is set only after the checksum matches.
        /// </summary>
        public DecodeErrors Decode(String skey, DateTime currdt)
        {
            try
            {
                char[] arr_hash;
                arr_hash = skey.ToCharArray();
                Array.Reverse(arr_hash);
                byte[] arr_hashdata;
                arr_hashdata = Convert.FromBase64String(new String(arr_hash));
                String n = System.Text.Encoding.Default.GetString(arr_hashdata);

                String[] arr_strings = n.Split(new char[] { '\0' });
                if ((arr_strings[3] == "1")||(arr_strings[0] == LocalLicenseItem.TestCode))
                {
                    return DecodeErrors.DecodeFree;
                }
                if (arr_strings[4] != "ecs-emzvit")
                {
                    return DecodeErrors.DecodeNotECZ;
                }
                String sDate = arr_strings[2];
                // Field 2 is expected as eight digits, YYYYMMDD. Inserting at 6 first keeps
                // position 4 unshifted, giving YYYY-MM-DD.
                sDate = sDate.Insert(6, "-");
                sDate = sDate.Insert(4, "-");
                DateTime t_validUntil = Misc.ToDateTimeSafe(sDate);
                if (t_validUntil < currdt)
                {
                    return DecodeErrors.DecodeInvalidDate;
                }
                m_edrpou = arr_strings[0];
                m_validuntil = t_validUntil;

                CRC32 crc32 = new CRC32();
                // The buffer is 19 bytes long. Longer fields throw an index exception, which is
                // caught below as DecodeFail, while shorter ones leave trailing zero bytes in the
                // hash input.
                byte[] data = new byte[8 + 4 + 7];
                int di = 0;
                Byte[] some = Encoding.Default.GetBytes(arr_strings[3]);
                for (int i = 0; i < some.Length; i++, di++)
                {
                    data[di] = some[i];
                }
                some = Encoding.Default.GetBytes(arr_strings[4]);
                for (int i = 0; i < some.Length; i++, di++)
                {
                    data[di] = some[i];
                }

                Byte[] edrposu = Encoding.Default.GetBytes(m_edrpou);
                Byte[] EDm = Encoding.Default.GetBytes(arr_strings[2]);
                for (int i = 0; i < m_edrpou.Length; i++)
                {
                    if (Char.IsDigit(m_edrpou[i]))
                    {
                        // Each digit d of the code picks byte d mod 8 of the date field, so digit
                        // 9 picks the byte at index 1.
                        data[di] = EDm[(edrposu[i] - '0') % 8];
                        di++;
                    }
                }

                if (((UInt32)crc32.GetHash(data)) != Misc.ToUInt32Safe(arr_strings[5]))
                {
                    return DecodeErrors.DecodeFail;
                }

                m_guid = arr_strings[5];
            }
            catch (Exception)
            {
                return DecodeErrors.DecodeFail;
            }
            return DecodeErrors.DecodeOk;
        }

    }
}

/*
 * Builds subscription key strings: a key object gets a validation value derived from its dates,
 * day count and registration key, then is serialized to JSON, converted to ASCII bytes and
 * Base64-encoded. Decode only reverses the Base64, ASCII and JSON steps and does not recompute
 * ValidationCheck.
 */
using Newtonsoft.Json;
using System;
using System.Text;

namespace SydeVio
{
    public class AldenoSubscriptonKey
    {
        public string RegKey;
        public DateTime InitiationDate;
        public DateTime ExpirationDate;
        public int InitiationDays;
        public int InitialWarningDays;
        public int FinalWarningDays;
        public string ValidationCheck;
        
        public AldenoSubscriptonKey()
        {
        }

        public AldenoSubscriptonKey(string regKey, DateTime initiationDate, DateTime expirationDate, int initiationDays, int initialWarningDays, int finalWarningDays)
        {
            RegKey = regKey;
            InitiationDate = initiationDate;
            ExpirationDate = expirationDate;
            InitiationDays = initiationDays;
            InitialWarningDays = initialWarningDays;
            FinalWarningDays = finalWarningDays;
        }
    }

    public class KeyEncryption
    {
        long randDiv = 56458;

        long GetDateValue(DateTime dateTime)
        {
            // Adds year, month and day, so 2024-03-15 gives 2042, and different dates can give the
            // same value.
            return dateTime.Year + dateTime.Month + dateTime.Day;
        }

        string GetValidationCheck(AldenoSubscriptonKey aldenoSubscriptonKey)
        {
            // RegKey must parse as a long or this throws; division by randDiv is integer division,
            // so any remainder is dropped.
            return (GetDateValue(aldenoSubscriptonKey.InitiationDate)*GetDateValue(aldenoSubscriptonKey.ExpirationDate) *
                aldenoSubscriptonKey.InitiationDays * long.Parse(aldenoSubscriptonKey.RegKey)/randDiv).ToString();
        }

        public string Encode(AldenoSubscriptonKey aldenoSubscriptonKey)
        {
            // Sets ValidationCheck on the caller's own object before serializing it.
            aldenoSubscriptonKey.ValidationCheck = GetValidationCheck(aldenoSubscriptonKey);

            var encSE = JsonConvert.SerializeObject(aldenoSubscriptonKey);
            var byteArSE = ASCIIEncoding.ASCII.GetBytes(encSE);
            return Convert.ToBase64String(byteArSE);
        }

        public AldenoSubscriptonKey Decode(string encodedKey)
        {
            var byteArSE = Convert.FromBase64String(encodedKey);
            var encSE = ASCIIEncoding.ASCII.GetString(byteArSE);
            return JsonConvert.DeserializeObject<AldenoSubscriptonKey>(encSE);
        }

    }
}

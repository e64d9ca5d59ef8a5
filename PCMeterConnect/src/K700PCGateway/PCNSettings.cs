using System;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace K700PCGateway
{
    /// <summary>
    /// The settings of one meter model, read from its PCNS/*.Bin file: links, phone numbers, demo files,
    /// pictures and feature switches. A text that differs by language holds "locale#text" items joined by
    /// "@^,^@" (see K700Utilities.GetContentPerLocale). Shared by the main program and the user-guide launcher.
    /// The file is written with BinaryWriter: an Int32 count, then each field as two strings, its name and its
    /// value (invariant culture), so it does not depend on the assembly that reads it. A field that the file
    /// lacks keeps its default; a name that this class lacks is skipped.
    /// </summary>
    public class PCNSettings
    {
        /// <summary>
        /// The settings read last; SaveBinary writes them back.
        /// </summary>
        private static PCNSettings current;

        public MeterTypes MeterType;
        public bool NeedOOBFlowInPC;
        public bool LocalUserGuide;
        public bool MyMeter;
        public bool MyAccount;
        public bool Demos;
        public bool DemoSubMenu;
        public bool ChangePresetEnable;
        public bool pbContactInfoByEmailNeedHotLink;
        public double PostageFirstItem;
        public double PostageSecondItem;
        public double PostageThirdItem;
        public string MeterName;
        public string MeterIconImageName;
        public string MeterInspectionString;
        public string SupportLanguages;
        public string pbUserGuide;
        public string AdobeReaderURL;
        public string pbSupportURL;
        public string pbFaqURL;
        public string pbSupportPhoneNumber;
        public string pbSuppliesPhoneNumber;
        public string pbContactInfo;
        public string pbContactInfoByEmailLink;
        public string pbContactInfoByEmailName;
        public string pbLowInkAdURL;
        public string MyAccountURL;
        public string SupplyLine;
        public string MeterSuppliesURL;
        public string PrintingSuppliesURL;
        public string CleaningKitsURL;
        public string EnvelopesURL;
        public string EnvelopeAdsURL;
        public string ImageSupplies;
        public string ImageInkToner;
        public string ImageCleaningKit;
        public string ImageEnvelope;
        public string ImageEnvAds;
        public string ShippingAssistantURL;
        public string ShippingToolName;
        public string ShippingToolIntro;
        public string PostalName;
        public string PostalRates;
        public string PurchasePower;
        public string PrepaidBalance;
        public string PostageByPhone;
        public string PostageByPhoneAccountNumber;
        public string QuickTourURL;
        public string InstallDemoExe;
        public string InstallDemoURL;
        public string WeighingDemoExe;
        public string WeighingDemoURL;
        public string ReplacingInkExe;
        public string ReplacingInkURL;
        public string ActivatingRatesExe;
        public string ActivatingRatesURL;
        public string TourHardwareExe;

        public PCNSettings()
        {
            foreach (FieldInfo field in Fields)
            {
                if (field.FieldType == typeof(string))
                    field.SetValue(this, string.Empty);
            }
        }

        private static FieldInfo[] Fields
        {
            get { return typeof(PCNSettings).GetFields(BindingFlags.Public | BindingFlags.Instance); }
        }

        /// <summary>
        /// Reads a PCN file; null when it is missing or unreadable.
        /// </summary>
        public static PCNSettings ReadFromBinary(string path)
        {
            try
            {
                PCNSettings settings = new PCNSettings();
                using (BinaryReader reader = new BinaryReader(File.OpenRead(path)))
                {
                    int count = reader.ReadInt32();
                    for (int i = 0; i < count; i++)
                    {
                        string name = reader.ReadString();
                        string value = reader.ReadString();
                        FieldInfo field = typeof(PCNSettings).GetField(name, BindingFlags.Public | BindingFlags.Instance);
                        if (field == null)
                            continue;
                        if (field.FieldType.IsEnum)
                            field.SetValue(settings, Enum.Parse(field.FieldType, value));
                        else
                            field.SetValue(settings, Convert.ChangeType(value, field.FieldType, CultureInfo.InvariantCulture));
                    }
                }
                current = settings;
                return settings;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Writes the settings read last to a PCN file.
        /// </summary>
        public static void SaveBinary(string path)
        {
            FieldInfo[] fields = Fields;
            using (BinaryWriter writer = new BinaryWriter(File.Create(path)))
            {
                writer.Write(fields.Length);
                foreach (FieldInfo field in fields)
                {
                    writer.Write(field.Name);
                    writer.Write(Convert.ToString(field.GetValue(current), CultureInfo.InvariantCulture));
                }
            }
        }
    }
}

/*
 * Static holder of the current layout and of the list of all layouts, stored as XML in
 * Collages.xml inside a refs folder relative to the working directory. The static constructor
 * loads that list, wrapping any deserialization error in a new exception, or creates an empty list
 * and saves it at once. Before each save, SaveSettings renames the existing file with a suffix of
 * day, month, year, hours, minutes, seconds and milliseconds, so every save leaves the previous
 * file as a backup.
 */
namespace fCollage.Core
{
    using System.Collections.Generic;
    using System.IO;
    using System.Xml.Serialization;
    using Utils;

    public static class CollageManager
    {
        private static readonly string SettingsFileName = "Collages.xml";
        public static CollageLayout CurrentCollage { get; set; } = null;

        public static List<CollageLayout> CollageLayoutList { get; set; } = new List<CollageLayout>();

        static CollageManager()
        {
            string fileName = Path.Combine("refs", SettingsFileName);
            if (File.Exists(fileName))
            {
                try
                {
                    CollageLayoutList = (List<CollageLayout>)Util.DeserializeWithCrLf(fileName, typeof(List<CollageLayout>));
                }
                catch (System.Exception ex)
                {
                    throw new System.Exception("Ошибка десериализации списка коллажей", ex);
                }
            }
            else
            {
                CollageLayoutList = new List<CollageLayout>();
                SaveSettings();
            }
        }

        public static void SaveSettings()
        {
            string fileName = Path.Combine("refs", SettingsFileName);
            if (File.Exists(fileName))
            {
                string newName = Path.Combine("refs",
                    $"{Path.GetFileNameWithoutExtension(SettingsFileName)}_{System.DateTime.Now:dd_MM_yyyy_HH_mm_ss_fff}.xml");
                // The old file is moved aside first, so the new file is then created fresh with
                // FileMode.Create.
                File.Move(fileName, newName);
            }

            XmlSerializer ser = new XmlSerializer(typeof(List<CollageLayout>));
            using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                ser.Serialize(fs, CollageLayoutList);
            }

        }
    }
}

/*
 * Keeps application settings in a static holder: the static constructor loads them from an XML
 * file, or creates defaults and writes them out at once. SetFormPos applies the stored bounds and
 * window state to a form, GetFormPos copies a form's current bounds and state back into Settings,
 * and SaveSettings serializes Settings to the same file, so a caller runs GetFormPos before
 * SaveSettings to persist a window.
 */
using System;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;

namespace fCollage.Core
{
	public class CollageSettings
	{
		/// <summary>
		/// Initialized so a settings file without this element still yields a non-null object with
		/// zero location and size.
		/// </summary>
		public FormSizeLocation FormSizeLocation { get; set; } = new FormSizeLocation();

		public int SplitDistanceMain { get; set; }
	}

	public class FormSizeLocation
	{
		public Point Location { get; set; }
		public Size Size { get; set; }


		public bool Maximized { get; set; }
		public bool Minimized { get; set; }
	}

	public static class App
	{
		/// <summary>
		/// Relative path, resolved against the current working directory; the refs folder has to
		/// exist for the file to be created.
		/// </summary>
		static readonly string SettingsFileName = Path.Combine("refs", "CollageSettings.xml");

		public static CollageSettings Settings { get; set; }
		

		static App()
		{
			if (File.Exists(SettingsFileName))
			{
				XmlSerializer serializer = new XmlSerializer(typeof(CollageSettings));
				try
				{
					using (FileStream fs = new FileStream(SettingsFileName, FileMode.Open, FileAccess.Read))
					{
						Settings = (CollageSettings)serializer.Deserialize(fs);
					}
				}
				catch (Exception e)
				{
					Console.WriteLine(e);
					// Rethrowing inside a static constructor surfaces as
					// TypeInitializationException, and App stays unusable for the rest of the
					// process.
					throw;
				}
			}
			else
			{
				Settings = new CollageSettings();
				Settings.FormSizeLocation.Location = new Point(20, 20);
				Settings.FormSizeLocation.Size = new Size(1085, 601);
				SaveSettings();
			}
		}

		public static void SaveSettings()
		{
			XmlSerializer serializer = new XmlSerializer(typeof(CollageSettings));
			using (FileStream fs = new FileStream(SettingsFileName, FileMode.Create, FileAccess.Write))
			{
				serializer.Serialize(fs, Settings);
			}
		}

		public static void SetFormPos(System.Windows.Forms.Form frm)
		{
			var loc = Settings.FormSizeLocation.Location;
			// Only negative coordinates are corrected, e.g. a stored (-8, 15) becomes (0, 15), and
			// the clamped value is written back into Settings.
			if (loc.X < 0) loc.X = 0;
			if (loc.Y < 0) loc.Y = 0;
			Settings.FormSizeLocation.Location = loc;

			if (Settings.FormSizeLocation.Maximized)
			{
				// Window state is set before location and size; the same stored bounds are applied
				// in all three branches.
				frm.WindowState = System.Windows.Forms.FormWindowState.Maximized;
				frm.Location = Settings.FormSizeLocation.Location;
				frm.Size = Settings.FormSizeLocation.Size;
			}
			else if (Settings.FormSizeLocation.Minimized)
			{
				frm.WindowState = System.Windows.Forms.FormWindowState.Minimized;
				frm.Location = Settings.FormSizeLocation.Location;
				frm.Size = Settings.FormSizeLocation.Size;
			}
			else
			{
				frm.Location = Settings.FormSizeLocation.Location;
				frm.Size = Settings.FormSizeLocation.Size;
			}
		}

		public static void GetFormPos(System.Windows.Forms.Form frm)
		{
			// Any state other than Maximized or Normal is recorded as Minimized, with the bounds
			// the form restores to.
			if (frm.WindowState == System.Windows.Forms.FormWindowState.Maximized)
			{
				Settings.FormSizeLocation.Location = frm.Location;
				Settings.FormSizeLocation.Size = frm.Size;
				Settings.FormSizeLocation.Maximized = true;
				Settings.FormSizeLocation.Minimized = false;
			}
			else if (frm.WindowState == System.Windows.Forms.FormWindowState.Normal)
			{
				Settings.FormSizeLocation.Location = frm.Location;
				Settings.FormSizeLocation.Size = frm.Size;
				Settings.FormSizeLocation.Maximized = false;
				Settings.FormSizeLocation.Minimized = false;
			}
			else
			{
				Settings.FormSizeLocation.Location = frm.RestoreBounds.Location;
				Settings.FormSizeLocation.Size = frm.RestoreBounds.Size;
				Settings.FormSizeLocation.Maximized = false;
				Settings.FormSizeLocation.Minimized = true;
			}
		}

	}
}

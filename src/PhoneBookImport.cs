using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ZenvaRex
{
	/// <summary>
	/// A phone book read from a file for the fax phone book page. After ParsePhoneBook returns
	/// false, LastException says why: FileNotFoundException for a missing file,
	/// ImportPhoneBookFormatException ("NoEntrySet" when the file holds no entries) for a file it
	/// cannot use.
	/// </summary>
	public interface IPhoneBookImport
	{
		bool ParsePhoneBook(string path);

		/// <summary>True when the entries replace the page's rows, false when they fill free slots.</summary>
		bool OverwriteEntries { get; }

		ImportPhoneBookEntry[] PhoneBookEntries { get; }

		Exception LastException { get; }
	}

	/// <summary>
	/// One imported entry: an individual with a fax number, or a group whose members are listed
	/// in GroupEntries ("3,5,9").
	/// </summary>
	public class ImportPhoneBookEntry
	{
		private string _speedDialNumber;
		private string _name;
		private string _faxNumber;
		private bool _isGroup;
		private string _groupEntries;

		public ImportPhoneBookEntry(string speedDialNumber, string name, string faxNumber, bool isGroup, string groupEntries)
		{
			_speedDialNumber = speedDialNumber;
			_name = name;
			_faxNumber = faxNumber;
			_isGroup = isGroup;
			_groupEntries = groupEntries;
		}

		public string SpeedDialNumber { get { return _speedDialNumber; } }

		public string Name { get { return _name; } }

		public string FaxNumber { get { return _faxNumber; } }

		public bool IsGroup { get { return _isGroup; } }

		public string GroupEntries { get { return _groupEntries; } }
	}

	/// <summary>
	/// A file that is not a phone book of the chosen kind; the message names the fault
	/// ("NoEntrySet", "InvalidHeader", "InvalidEntry").
	/// </summary>
	public class ImportPhoneBookFormatException : Exception
	{
		public ImportPhoneBookFormatException(string message) : base(message)
		{
		}
	}

	/// <summary>
	/// Reads the file and keeps its entries; the importers below say how a file's text becomes
	/// entries.
	/// </summary>
	public abstract class PhoneBookFileImport : IPhoneBookImport
	{
		private ImportPhoneBookEntry[] _entries = new ImportPhoneBookEntry[0];
		private Exception _lastException;

		public bool ParsePhoneBook(string path)
		{
			_entries = new ImportPhoneBookEntry[0];
			_lastException = null;
			try
			{
				if (!File.Exists(path))
				{
					throw new FileNotFoundException("Phone book file not found", path);
				}
				List<ImportPhoneBookEntry> entries = ReadEntries(ReadText(path));
				if (entries.Count == 0)
				{
					throw new ImportPhoneBookFormatException("NoEntrySet");
				}
				_entries = entries.ToArray();
				return true;
			}
			catch (Exception ex)
			{
				_lastException = ex;
				return false;
			}
		}

		public abstract bool OverwriteEntries { get; }

		public ImportPhoneBookEntry[] PhoneBookEntries
		{
			get { return _entries; }
		}

		public Exception LastException
		{
			get { return _lastException; }
		}

		protected abstract List<ImportPhoneBookEntry> ReadEntries(string text);

		/// <summary>
		/// UTF-8 (with or without a byte order mark), else the single-byte Western text the
		/// contact programs write.
		/// </summary>
		private static string ReadText(string path)
		{
			byte[] bytes = File.ReadAllBytes(path);
			try
			{
				return new UTF8Encoding(false, true).GetString(bytes).TrimStart('\uFEFF');
			}
			catch (DecoderFallbackException)
			{
				return Encoding.GetEncoding(28591).GetString(bytes);
			}
		}

		/// <summary>
		/// The records of CSV text; a quoted field may hold commas, doubled quotes and line
		/// breaks. Blank lines are skipped.
		/// </summary>
		protected static List<string[]> ReadCsv(string text)
		{
			List<string[]> records = new List<string[]>();
			List<string> fields = new List<string>();
			StringBuilder field = new StringBuilder();
			bool quoted = false;
			for (int i = 0; i <= text.Length; i++)
			{
				char c = i < text.Length ? text[i] : '\n';
				if (quoted && i < text.Length)
				{
					if (c != '"')
						field.Append(c);
					else if (i + 1 < text.Length && text[i + 1] == '"')
						field.Append(text[++i]);
					else
						quoted = false;
				}
				else if (c == '"')
				{
					quoted = true;
				}
				else if (c == ',' || c == '\r' || c == '\n')
				{
					fields.Add(field.ToString());
					field.Length = 0;
					if (c == ',')
						continue;
					if (c == '\r' && i + 1 < text.Length && text[i + 1] == '\n')
						i++;
					if (fields.Count > 1 || fields[0].Length > 0)
						records.Add(fields.ToArray());
					fields.Clear();
				}
				else
				{
					field.Append(c);
				}
			}
			return records;
		}

		/// <summary>
		/// The text of the first of the fields that has some in this contact; a field given as
		/// "A+B" joins A and B with a space. Empty when none has text.
		/// </summary>
		protected static string FirstValue(IDictionary<string, string> contact, string[] fields)
		{
			foreach (string field in fields)
			{
				List<string> parts = new List<string>();
				foreach (string part in field.Split('+'))
				{
					string value;
					if (contact.TryGetValue(part, out value) && value.Trim().Length > 0)
						parts.Add(value.Trim());
				}
				if (parts.Count > 0)
					return string.Join(" ", parts.ToArray());
			}
			return string.Empty;
		}

		/// <summary>An individual entry for each contact with a fax number, numbered in file order.</summary>
		protected static List<ImportPhoneBookEntry> ContactEntries(List<IDictionary<string, string>> contacts, string[] nameFields, string[] faxFields)
		{
			List<ImportPhoneBookEntry> entries = new List<ImportPhoneBookEntry>();
			foreach (IDictionary<string, string> contact in contacts)
			{
				string fax = FirstValue(contact, faxFields);
				if (fax.Length > 0)
					entries.Add(new ImportPhoneBookEntry((entries.Count + 1).ToString(), FirstValue(contact, nameFields), fax, false, null));
			}
			return entries;
		}
	}

	/// <summary>
	/// Contacts exported as CSV with a header row naming the columns; each contact with a fax
	/// number becomes an entry merged into the free slots.
	/// </summary>
	public abstract class ImportContactsCsvPhoneBook : PhoneBookFileImport
	{
		private string[] _nameColumns;
		private string[] _faxColumns;

		protected ImportContactsCsvPhoneBook(string[] nameColumns, string[] faxColumns)
		{
			_nameColumns = nameColumns;
			_faxColumns = faxColumns;
		}

		public override bool OverwriteEntries
		{
			get { return false; }
		}

		protected override List<ImportPhoneBookEntry> ReadEntries(string text)
		{
			List<string[]> rows = ReadCsv(text);
			List<IDictionary<string, string>> contacts = new List<IDictionary<string, string>>();
			for (int r = 1; r < rows.Count; r++)
			{
				Dictionary<string, string> contact = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
				for (int c = 0; c < rows[0].Length && c < rows[r].Length; c++)
					contact[rows[0][c].Trim()] = rows[r][c];
				contacts.Add(contact);
			}
			return ContactEntries(contacts, _nameColumns, _faxColumns);
		}
	}

	/// <summary>The CSV file Outlook writes when it exports its contacts.</summary>
	public class ImportOutlookPhoneBook : ImportContactsCsvPhoneBook
	{
		public ImportOutlookPhoneBook()
			: base(new string[] { "First Name+Middle Name+Last Name", "Company" },
				new string[] { "Business Fax", "Home Fax", "Other Fax" })
		{
		}
	}

	/// <summary>The CSV file Outlook Express writes when it exports its address book.</summary>
	public class ImportOutlookExpressPhoneBook : ImportContactsCsvPhoneBook
	{
		public ImportOutlookExpressPhoneBook()
			: base(new string[] { "Name", "Display Name", "First Name+Last Name", "Nickname", "Company" },
				new string[] { "Business Fax", "Home Fax" })
		{
		}
	}

	/// <summary>
	/// The structured text Lotus Notes writes when it exports contacts: one "Field: value" line
	/// per field, contacts parted by a form feed or a blank line. Merged into the free slots.
	/// </summary>
	public class ImportLotusNotesPhoneBook : PhoneBookFileImport
	{
		public override bool OverwriteEntries
		{
			get { return false; }
		}

		protected override List<ImportPhoneBookEntry> ReadEntries(string text)
		{
			List<IDictionary<string, string>> contacts = new List<IDictionary<string, string>>();
			Dictionary<string, string> contact = null;
			foreach (string line in text.Replace("\r", "").Replace("\f", "\n\n").Split('\n'))
			{
				int colon = line.IndexOf(':');
				if (line.Trim().Length == 0)
				{
					contact = null;
				}
				else if (colon > 0 && !char.IsWhiteSpace(line[0]))
				{
					if (contact == null)
					{
						contact = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
						contacts.Add(contact);
					}
					contact[line.Substring(0, colon).Trim()] = line.Substring(colon + 1);
				}
			}
			return ContactEntries(contacts,
				new string[] { "FirstName+MiddleInitial+LastName", "FullName", "CompanyName" },
				new string[] { "OfficeFAXPhoneNumber", "HomeFAXPhoneNumber" });
		}
	}

	/// <summary>
	/// The CSV file the phone book page's export writes: a header row, then one row per slot,
	/// "SpeedDialNum","Name","FaxNumberOrGroupInfo","IsGroup", a group's third field listing its
	/// members ("3,5,9"). Its entries replace the page's rows.
	/// </summary>
	public class ImportDeviceExportedPhoneBook : PhoneBookFileImport
	{
		private static readonly string[] Header = { "SpeedDialNum", "Name", "FaxNumberOrGroupInfo", "IsGroup" };

		public override bool OverwriteEntries
		{
			get { return true; }
		}

		protected override List<ImportPhoneBookEntry> ReadEntries(string text)
		{
			List<string[]> rows = ReadCsv(text);
			List<ImportPhoneBookEntry> entries = new List<ImportPhoneBookEntry>();
			if (rows.Count == 0)
				return entries;
			if (string.Join(",", rows[0]) != string.Join(",", Header))
				throw new ImportPhoneBookFormatException("InvalidHeader");
			for (int r = 1; r < rows.Count; r++)
			{
				string[] row = rows[r];
				int number;
				bool isGroup;
				if (row.Length != Header.Length || !int.TryParse(row[0], out number) || !bool.TryParse(row[3], out isGroup)
					|| (isGroup && !IsMemberList(row[2])))
					throw new ImportPhoneBookFormatException("InvalidEntry");
				if (isGroup)
					entries.Add(new ImportPhoneBookEntry(row[0], row[1], string.Empty, true, row[2]));
				else
					entries.Add(new ImportPhoneBookEntry(row[0], row[1], row[2], false, null));
			}
			return entries;
		}

		private static bool IsMemberList(string members)
		{
			int member;
			foreach (string part in members.Split(','))
			{
				if (!int.TryParse(part.Trim(), out member))
					return false;
			}
			return true;
		}
	}
}

/*
 * Keeps the application's tag index and related state in one shared instance and moves it between
 * memory and XML files one level above the working directory. Load backs up the index file, reads
 * it in the layout its version attribute names, then reads the monitored-folder list and the
 * logged issues; WriteIndex, WriteMonitor and WriteErrors save them again. Folder lists per drive
 * are walked once, written to a folders file per drive and cached in ListCache. Keyword searches,
 * keyword filters, recent-file listing for monitored folders and the cleanup lists for vanished
 * files all read the shared DocumentIndex, so they only reflect the saved index after Load has
 * run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using System.Xml;
using System.Threading;
using System.Windows.Forms;
using System.Deployment.Application;
using PdfSharp;
using Velnolix.datastructure;

namespace Velnolix
{
	/// <summary>
	/// Singleton: with the private constructor and GetInstance, every caller shares one index, one
	/// folder cache, one monitor list and one issue list.
	/// </summary>
	public class FileReader
	{
		/// <summary>
		/// Relative paths resolve against the process working directory, so the index, issues and
		/// monitor files all sit one level above it.
		/// </summary>
		private const String IndexFile = @"../index.xml";
		/// <summary>
		/// Highest index layout this code can read; ReadIndex marks any readable, new or damaged
		/// index with it, so the next WriteIndex saves in the version 3 layout.
		/// </summary>
		private const int CURRENT_INDEX_VERSION = 3;
		private const String IssueFile = @"../issues.xml";
		private const String MonitorFile = @"../monitor.xml";

		private static FileReader myFileReader;

		/// <summary>
		/// Folder lists per drive, keyed by the identifier from GetDriveIdentifier; only IndexDrive
		/// fills it.
		/// </summary>
		private Dictionary<String, List<DirectoryInfo>> myListCache;
		/// <summary>
		/// Stays -1 until ReadIndex sets it; WriteIndex writes nothing while the value is outside 1
		/// to 3.
		/// </summary>
		private int myIndexVersion;
		private TagInstanceList myKeywordInstances;
		private TagTypeList myKeywordTypes;
		private TagClassList myKeywordClasses;
		private String myCurrentKeyword;
		private Documents myDocumentIndex;
		/// <summary>
		/// In-memory issue log, filled by ReadErrors and ReportError and saved by WriteErrors.
		/// </summary>
		private List<ErrorLog> Issues;
		/// <summary>
		/// Monitored folders whose contents GetRecentFiles walks.
		/// </summary>
		private List<Document> myMonitor;

		/// <summary>
		/// Creates the shared instance on the first call; every later call returns that same
		/// object.
		/// </summary>
		public static FileReader GetInstance()
		{
			if (myFileReader == null)
			{
				myFileReader = new FileReader();
			}
			return myFileReader;
		}

		/// <summary>
		/// Starts with empty collections and version -1, and binds the delegate fields;
		/// MatchTimeFrame tests a document's creation time against a TimeFrame, and ModifiedDate
		/// takes the date part of the last write time.
		/// </summary>
		private FileReader()
		{
			myListCache = new Dictionary<string, List<DirectoryInfo>>();
			myIndexVersion = -1;
			myKeywordInstances = new TagInstanceList();
			myKeywordTypes = new TagTypeList();
			myKeywordClasses = new TagClassList();
			myDocumentIndex = new Documents();
			Issues = new List<ErrorLog>();
			myMonitor = new List<Document>();
			ModifiedDate = doc => doc.Info.LastWriteTime.Date;
			GetFileSystemInfosFromDirectory = doc => (doc.Info as DirectoryInfo).GetFileSystemInfos().ToList();
			MatchCreationTime = (fsi, frame) => frame.match(fsi.CreationTime);
			MatchTimeFrame = (doc, frame) => frame.match(doc.Info.CreationTime);
		}

		/// <summary>
		/// Order matters: the backup copies the index file before ReadIndex touches it, and
		/// ReadMonitor runs after ReadIndex, so monitored folders are looked up through an index
		/// that is already loaded.
		/// </summary>
		public void Load()
		{
			BackupIndex();
			ReadIndex();
			ReadMonitor();
			ReadErrors();
		}

		/// <summary>
		/// Match is true unless the string has the given character at the given position; a null
		/// string, or one too short to reach pos, also counts as a match. E.g. with ('a', 1), "cat"
		/// gives false and "c" gives true.
		/// </summary>
		private class QuickNextFind
		{
			char cc;
			int pos;
			public QuickNextFind(char c, int pos)
			{
				cc = c;
				this.pos = pos;
			}
			public bool Match(String s)
			{
				if (s == null)
					return true;
				if (s.Length <= pos)
					return true;
				return s[pos] != cc;
			}
		}

		private class CharTree : Dictionary<int, List<char>>
		{
		}

		private class CharNode
		{
		}

		/// <summary>
		/// Takes a map built by GetCleanupList and returns the keys whose path exists neither as
		/// file nor as folder and that have no replacement candidate.
		/// </summary>
		public List<Document> GetObsoleteFilesAndFolders(DocumentMap cleanupList)
		{
			List<Document> removeFiles = new List<Document>();
			foreach (Document file in cleanupList.Keys)
			{
				if (file.FileExists)
				{
					// Ignore existing files
					continue;
				}
				if (file.DirectoryExists)
				{
					// Ignore existing directories
					continue;
				}
				// Zero candidates means no ready drive holds the same path under its root, so the
				// entry counts as obsolete.
				if (cleanupList[file].Count == 0)
					removeFiles.Add(file);
			}
			return removeFiles;

		}

		/// <summary>
		/// Counterpart of GetObsoleteFilesAndFolders: keeps missing entries with exactly one
		/// candidate, so the new location is unambiguous; entries with two or more candidates end
		/// up in neither result.
		/// </summary>
		public DocumentMap GetMovedFilesAndFolders(DocumentMap cleanupList)
		{
			DocumentMap foundFiles = new DocumentMap();
			foreach (Document file in cleanupList.Keys)
			{
				if (file.FileExists)
				{
					// Ignore existing files
					continue;
				}
				if (file.DirectoryExists)
				{
					// Ignore existing directories
					continue;
				}
				if (cleanupList[file].Count == 1)
					foundFiles.Add(file, cleanupList[file]);
			}
			return foundFiles;
		}

		/// <summary>
		/// Only fixed and network drives that report ready; removable, optical and not-ready drives
		/// are skipped, so GetCleanupList never looks on them either.
		/// </summary>
		public List<DriveInfo> GetDrives()
		{
			List<DriveInfo> drives = new List<DriveInfo>();
			DriveInfo[] dr = DriveInfo.GetDrives();
			foreach (DriveInfo s in dr)
			{
				if (s.DriveType == DriveType.Fixed || s.DriveType == DriveType.Network)
				{
					if (s.IsReady)
					{
						drives.Add(s);
					}
				}
			}
			return drives;
		}

		public Dictionary<string, List<DirectoryInfo>> ListCache
		{
			get { return myListCache; }
		}

		/// <summary>
		/// Builds the cache key and the folders file suffix from the drive letter and the volume
		/// label; e.g. drive C:\ labelled Data gives "C_Data" and the file ../folders_C_Data.xml.
		/// </summary>
		private static string GetDriveIdentifier(DriveInfo drive)
		{
			return drive.Name.Substring(0, 1) + "_" + drive.VolumeLabel;
		}

		/// <summary>
		/// Returns null for a missing or not-ready drive. Otherwise the in-memory cache is tried
		/// first, then the drive's folders file, and only when that file is absent is the drive
		/// walked by IndexDrive. A list read from the file is not put into ListCache here, so each
		/// such call reads the file again.
		/// </summary>
		public List<DirectoryInfo> GetDirectories(DriveInfo drive)
		{
			List<DirectoryInfo> di = null;

			if (drive == null)
				return null;

			if (!drive.IsReady)
				return null;

			if (ListCache.ContainsKey(GetDriveIdentifier(drive)))
			{
				di = ListCache[GetDriveIdentifier(drive)];
			}
			else
			{
				try
				{
					di = ReadFolders(GetDriveIdentifier(drive));
				}
				catch (FileNotFoundException)
				{
					di = IndexDrive(drive);
				}
			}
			return di;
		}

		/// <summary>
		/// Walks every reachable folder under the drive root, stores the list in ListCache and
		/// writes it to the drive's folders file, replacing any earlier file. If a
		/// DirectoryNotFoundException escapes, the steps after it are skipped and the list built so
		/// far is returned.
		/// </summary>
		public List<DirectoryInfo> IndexDrive(DriveInfo drive)
		{
			List<DirectoryInfo> di = new List<DirectoryInfo>();
			DirectoryInfo dirinfo = null;
			try
			{
				dirinfo = drive.RootDirectory;
				di = GetDirectoryList(dirinfo);
				ListCache[GetDriveIdentifier(drive)] = di;
				WriteFolders(di, GetDriveIdentifier(drive));
			}
			catch (DirectoryNotFoundException)
			{
			}
			return di;
		}

		/// <summary>
		/// Dispatches on the filter; any value other than Keywords and NoKeywords returns all
		/// folders.
		/// </summary>
		public List<DirectoryInfo> GetDirectories(DriveInfo drive, DirectoryFilter filter)
		{
			List<DirectoryInfo> di;
			switch (filter)
			{
				case DirectoryFilter.Keywords:
					di = GetDirectoriesWithKeywords(drive);
					break;
				case DirectoryFilter.NoKeywords:
					di = GetDirectoriesWithoutKeywords(drive);
					break;
				case DirectoryFilter.All:
				default:
					di = GetDirectories(drive);
					break;
			}
			return di;
		}

		public enum DirectoryFilter
		{
			All,
			NoKeywords,
			Keywords
		};

		/// <summary>
		/// Keeps folders that are not in the index at all, or whose index entry has no keywords;
		/// returns null when the drive gives no folder list.
		/// </summary>
		private List<DirectoryInfo> GetDirectoriesWithoutKeywords(DriveInfo drive)
		{
			List<DirectoryInfo> di = GetDirectories(drive);
			List<DirectoryInfo> result = new List<DirectoryInfo>();
			if (di == null)
				return null;
			try
			{
				foreach (DirectoryInfo dir in di)
				{
					// Ignore directories that *do* have tags.
					if (DocumentIndex.Contains(dir))
					{
						if (DocumentIndex[dir].HasKeywords)
						{
							continue;
						}
					}
					result.Add(dir);
				}
			}
			catch (DirectoryNotFoundException)
			{
			}
			return result;
		}

		/// <summary>
		/// None and any unknown value return the source list itself, not a copy, so later changes
		/// to the result change the caller's list.
		/// </summary>
		public List<Document> GetFilesOrFolders(List<Document> source, TagFilter filter)
		{
			List<Document> di;
			switch (filter)
			{
				case TagFilter.WithKeywords:
					di = GetFilesOrFoldersWithKeywords(source);
					break;
				case TagFilter.WithoutKeywords:
					di = GetFilesOrFoldersWithoutKeywords(source);
					break;
				case TagFilter.None:
					di = source;
					break;
				default:
					di = source;
					break;
			}
			return di;
		}

		/// <summary>
		/// Returns null for a null source; otherwise a new list of the documents whose HasKeywords
		/// is true, in source order.
		/// </summary>
		private List<Document> GetFilesOrFoldersWithKeywords(List<Document> source)
		{
			List<Document> result = new List<Document>();
			if (source == null)
				return null;
			try
			{
				foreach (Document dir in source)
				{
					if (dir.HasKeywords)
						result.Add(dir);
				}
			}
			catch (DirectoryNotFoundException)
			{
			}
			catch (FileNotFoundException)
			{
			}
			return result;
		}

		/// <summary>
		/// Returns null for a null source; otherwise a new list of the documents whose HasKeywords
		/// is false, in source order.
		/// </summary>
		private List<Document> GetFilesOrFoldersWithoutKeywords(List<Document> source)
		{
			List<Document> result = new List<Document>();
			if (source == null)
				return null;
			try
			{
				foreach (Document dir in source)
				{
					if (!dir.HasKeywords)
						result.Add(dir);
				}
			}
			catch (DirectoryNotFoundException)
			{
			}
			catch (FileNotFoundException)
			{
			}
			return result;
		}

		/// <summary>
		/// Keeps only folders present in the index whose entry has keywords; folders missing from
		/// the index are dropped here, while GetDirectoriesWithoutKeywords keeps them.
		/// </summary>
		private List<DirectoryInfo> GetDirectoriesWithKeywords(DriveInfo drive)
		{
			List<DirectoryInfo> di = GetDirectories(drive);
			List<DirectoryInfo> result = new List<DirectoryInfo>();
			if (di == null)
				return null;
			try
			{
				foreach (DirectoryInfo dir in di)
				{
					if (DocumentIndex.Contains(dir))
					{
						// Ignore directories that *do not* have tags.
						if (DocumentIndex[dir].HasKeywords)
						{
							result.Add(dir);
						}
						continue;
					}
				}
			}
			catch (DirectoryNotFoundException)
			{
			}
			return result;
		}

		/// <summary>
		/// Depth-first and pre-order: the folder comes first, then each child's whole subtree. A
		/// child that is denied or vanishes during the walk is skipped with its subtree, and when
		/// listing the children fails the folder itself stays in the result, because it was added
		/// before GetDirectories.
		/// </summary>
		private List<DirectoryInfo> GetDirectoryList(DirectoryInfo di)
		{
			List<DirectoryInfo> result = new List<DirectoryInfo>();
			try
			{
				result.Add(di);
				foreach (DirectoryInfo child in di.GetDirectories())
				{
					try
					{
						result.AddRange(GetDirectoryList(child));
					}
					catch (UnauthorizedAccessException)
					{
						// Ignore dirs we don't have access to
					}
					catch (DirectoryNotFoundException)
					{
						// Ignore deleted dirs.
					}
				}
			}
			catch (UnauthorizedAccessException)
			{
				// Ignore dirs we don't have access to
			}
			catch (DirectoryNotFoundException)
			{
				// Ignore deleted dirs.
			}

			return result;
		}

		/// <summary>
		/// Returns an empty list for a null or missing folder; each file in it, without subfolders,
		/// is passed through DocumentIndex.GetOrCreateDocument.
		/// </summary>
		public List<Document> GetFiles(DirectoryInfo di)
		{
			List<Document> result = new List<Document>();
			if (di == null)
				return result;
			if (di.Exists)
			{
				foreach (FileInfo f in di.GetFiles())
				{
					result.Add(DocumentIndex.GetOrCreateDocument(f));
					continue;
				}
			}
			return result;
		}

		/// <summary>
		/// Writes a folders root with one dir element per folder carrying its full path in
		/// fullname, in list order; ReadFolders reads this layout back. The file is created or
		/// overwritten, and the writer is closed in finally even when writing fails.
		/// </summary>
		public void WriteFolders(List<DirectoryInfo> folders, string driveVolume)
		{
			XmlWriter writer = null;
			try
			{
				writer = new XmlTextWriter(string.Format("../folders_{0}.xml", driveVolume), Encoding.UTF8);
				XmlDocument doc = new XmlDocument();
				// Create and append the top most XML element.
				XmlElement index = doc.CreateElement("folders");
				doc.AppendChild(index);
				foreach (DirectoryInfo dir in folders)
				{
					try
					{
						XmlElement fileElement = doc.CreateElement("dir");

						XmlAttribute attName = doc.CreateAttribute("fullname");


						attName.Value = dir.FullName;

						fileElement.Attributes.Append(attName);
						index.AppendChild(fileElement);
					}
					catch (DirectoryNotFoundException)
					{
					}
				}
				doc.WriteContentTo(writer);
			}
			catch (Exception)
			{
				throw;
			}
			finally
			{
				if (writer != null)
				{
					writer.Close();
				}
			}
		}

		/// <summary>
		/// Makes a DirectoryInfo from the fullname attribute of each child of the first node, which
		/// is the folders root written by WriteFolders. A missing file surfaces as
		/// FileNotFoundException, which GetDirectories takes as the sign to index the drive; a
		/// DriveNotFoundException returns what was read so far.
		/// </summary>
		public List<DirectoryInfo> ReadFolders(string driveVolume)
		{
			List<DirectoryInfo> result = new List<DirectoryInfo>();
			try
			{
				XmlTextReader reader;
				XmlDocument doc;
				XmlNode xnode;

				reader = new XmlTextReader(string.Format("../folders_{0}.xml", driveVolume));
				// Moves the reader onto the first node, so ReadNode then reads the whole root
				// element together with its children.
				reader.Read();

				doc = new XmlDocument();
				xnode = doc.ReadNode(reader);
				foreach (XmlNode node in xnode.ChildNodes)
				{
					string str;

					str = node.Attributes["fullname"].Value;
					
					result.Add(new DirectoryInfo(str));
					
				}
				reader.Close();
			}
			catch (FileNotFoundException ex)
			{
				throw ex;
			}
			catch (DriveNotFoundException)
			{
				// ignore this exception
			}
			return result;
		}

		/// <summary>
		/// Copies the index file into ../backup under a name built from the current tick count,
		/// creating the folder when needed. Any failure is swallowed, so a failed backup never
		/// stops Load.
		/// </summary>
		private void BackupIndex()
		{
			try
			{
				if (!Directory.Exists(@"../backup"))
				{
					Directory.CreateDirectory(@"../backup");
				}
				if (Directory.Exists(@"../backup"))
				{
					if (System.IO.File.Exists(IndexFile))
					{
						FileInfo info = new FileInfo(IndexFile);
						DirectoryInfo di = new DirectoryInfo(@"../backup");
						FileInfo[] fi = di.GetFiles();
						// Deletes the first file GetFiles returns until at most nine remain, so
						// after the copy there are at most ten; e.g. 12 backups lose 3 and the new
						// copy makes 10.
						while (fi.Length > 9)
						{
							fi[0].Delete();
							fi = di.GetFiles();
						}
						info.CopyTo(String.Format(@"../backup/index{0}.xml", DateTime.Now.Ticks));
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Loads the index with the reader for its version. The version 2 and 3 readers share the
		/// files, keywordclasses and keywordtypes sections, and version 3 adds sites.
		/// </summary>
		private void ReadIndex()
		{
			// GetIndexVersion returns 0 when no index file exists, -1 when the file cannot be
			// parsed or holds no index element, 1 for a root without attributes, and otherwise the
			// number in the version attribute.
			IndexVersion = GetIndexVersion();
			if (IndexVersion == 1)
				ReadIndexV1();
			else if (IndexVersion == 2)
				ReadIndexV2();
			else if (IndexVersion == 3)
				ReadIndexV3();
			else if (IndexVersion > CURRENT_INDEX_VERSION)
				MessageBox.Show("De index is van een hogere versie van dit programma en kan niet worden ingelezen.");
			else if (IndexVersion == 0)
			{
				MessageBox.Show("Er is geen index aangetroffen. Er wordt een nieuwe index aangemaakt.");
				IndexVersion = CURRENT_INDEX_VERSION;
			}
			else
			{
				// Nothing is read; BackupIndex has already copied the damaged file, and since the
				// version is raised below, the next WriteIndex replaces it with the in-memory
				// index.
				MessageBox.Show("De index is beschadigd. Er wordt een nieuwe index aangemaakt.");
			}

			// Any version up to the current one is marked current, so WriteIndex saves in the
			// version 3 layout afterwards. A higher version stays, so WriteIndex leaves that index
			// alone.
			if (IndexVersion <= CURRENT_INDEX_VERSION)
				IndexVersion = CURRENT_INDEX_VERSION;
		}

		/// <summary>
		/// Decides which layout WriteIndex uses, so setting it from outside changes what gets
		/// saved.
		/// </summary>
		public int IndexVersion
		{
			get { return myIndexVersion; }
			set { myIndexVersion = value; }
		}

		/// <summary>
		/// Malformed XML is caught and leaves the -1 result; the reader is closed in every case.
		/// </summary>
		private int GetIndexVersion()
		{
			int result = -1;
			if (System.IO.File.Exists(IndexFile))
			{
				XmlTextReader reader = new XmlTextReader(IndexFile);
				try
				{
					reader.Read();

					XmlDocument doc = new XmlDocument();
					XmlNode xnode = doc.ReadNode(reader);

					// Skips leading top-level nodes, such as the XML declaration and the line
					// break that WriteIndexV3 writes before the root.
					while (xnode != null && !xnode.Name.Equals("index"))
						xnode = doc.ReadNode(reader);

					// A file without an index element counts as damaged.
					if (xnode == null)
						return result;

					// A root with no attributes at all is taken as the version 1 layout.
					if (xnode.Attributes.Count == 0)
						result = 1;
					else
					{
						string version = xnode.Attributes["version"].Value;

						result = int.Parse(version);
					}
				}
				catch (XmlException)
				{
				}
				finally
				{
					reader.Close();
				}
			}
			else
			{
				result = 0;
			}
			return result;
		}

		/// <summary>
		/// Takes the first node as the root, so a version 1 file must start directly with its root
		/// element. Each non-whitespace child becomes a file entry from its name and tags
		/// attributes.
		/// </summary>
		private void ReadIndexV1()
		{
			if (System.IO.File.Exists(IndexFile))
			{
				XmlTextReader c = new XmlTextReader(IndexFile);
				try
				{
					c.Read();

					XmlDocument doc = new XmlDocument();
					XmlNode xnode = doc.ReadNode(c);

					foreach (XmlNode node in xnode.ChildNodes)
					{
						// XmlTextReader keeps whitespace between elements as nodes; they have no
						// attributes, so they are skipped before name and tags are read.
						if (node.LocalName != "#whitespace")
						{
							String name = node.Attributes["name"].Value;
							String tags = node.Attributes["tags"].Value;
							DocumentIndex.CreateFile(name, tags);
						}
					}
				}
				finally
				{
					c.Close();
				}
			}
		}



		private void ReadAlgorithm(int index, int pos, int len)
		{
		}

		/// <summary>
		/// Reads files and keyword classes, then links types and classes in both directions. Types
		/// are not created here: each type name is looked up in KeywordTypes, and a link is made
		/// only when both the type and the class are found, so types unknown at load time get no
		/// classes.
		/// </summary>
		private void ReadIndexV2()
		{
			if (System.IO.File.Exists(IndexFile))
			{
				XmlTextReader c = new XmlTextReader(IndexFile);
				try
				{
					c.Read();

					XmlDocument doc = new XmlDocument();
					XmlNode xnode = doc.ReadNode(c);

					while (xnode != null && !xnode.Name.Equals("index"))
						xnode = doc.ReadNode(c);

					foreach (XmlNode node in xnode.ChildNodes)
					{
						if (node.Name == "files")
						{
							foreach (XmlNode node2 in node.ChildNodes)
							{
								if (node2.LocalName != "#whitespace")
								{
									String name = node2.Attributes["name"].Value;
									String tags = node2.Attributes["tags"].Value;
									DocumentIndex.CreateFile(name, tags);
								}
							}
						}
						if (node.Name == "keywordclasses")
						{
							foreach (XmlNode node2 in node.ChildNodes)
							{
								if (node2.LocalName != "#whitespace")
								{
									String name = node2.Attributes["name"].Value;
									KeywordClasses.Add(new TagClass(name));
								}
							}
						}
						// Runs once for every child of the root, so the classes read so far are
						// sorted by the time keywordtypes is processed, whatever order the
						// sections have.
						KeywordClasses.Sort();

						if (node.Name == "keywordtypes")
						{
							// For each child of keywordtypes
							foreach (XmlNode node2 in node.ChildNodes)
							{

								if (node2.LocalName != "#whitespace")
								{
									// new Tagtype
									string name = node2.Attributes["name"].Value;
									TagType tt;

									tt = KeywordTypes.Find(name) as TagType;
									// For the child of each child of keywordtypes
									if (node2.HasChildNodes)
									{
										foreach (XmlNode node3 in node2.ChildNodes)
										{
											// it should be in the classes element
											if (node3.Name == "classes")
											{
												foreach (XmlNode node4 in node3.ChildNodes)
												{
													if (node4.LocalName != "#whitespace")
													{
														String className = node4.Attributes["name"].Value;
														// Lookup uses the name exactly as stored; a class
														// missing from keywordclasses leaves the type
														// without that link.
														TagClass c1 = KeywordClasses.Find(className);
														if (c1 != null && tt != null)
														{
															tt.Classes.Add(c1);
															c1.TagTypes.Add(tt);

														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
				finally
				{
					c.Close();
				}
			}
		}

		/// <summary>
		/// Same as the version 2 reader, plus a sites section whose site elements (name, title,
		/// tags) become web documents through CreateUri.
		/// </summary>
		private void ReadIndexV3()
		{
			if (System.IO.File.Exists(IndexFile))
			{
				XmlTextReader c = new XmlTextReader(IndexFile);
				try
				{
					c.Read();


					XmlDocument doc = new XmlDocument();
					XmlNode xnode = doc.ReadNode(c);

					while (xnode != null && !xnode.Name.Equals("index"))
						xnode = doc.ReadNode(c);


					foreach (XmlNode node in xnode.ChildNodes)
					{
						if (node.Name == "files")
						{
							foreach (XmlNode node2 in node.ChildNodes)
							{
								if (node2.LocalName != "#whitespace")
								{
									String name = node2.Attributes["name"].Value;
									String tags = node2.Attributes["tags"].Value;
									DocumentIndex.CreateFile(name, tags);
								}
							}
						}
						if (node.Name == "sites")
						{
							foreach (XmlNode node2 in node.ChildNodes)
							{
								if (node2.LocalName != "#whitespace")
								{
									String name = node2.Attributes["name"].Value;
									String title = node2.Attributes["title"].Value;
									String tags = node2.Attributes["tags"].Value;
									DocumentIndex.CreateUri(name, title, tags);
								}
							}
						}
						if (node.Name == "keywordclasses")
						{
							foreach (XmlNode node2 in node.ChildNodes)
							{
								if (node2.LocalName != "#whitespace")
								{
									String name = node2.Attributes["name"].Value;
									KeywordClasses.Add(new TagClass(name));
								}
							}
						}
						KeywordClasses.Sort();

						if (node.Name == "keywordtypes")
						{
							// For each child of keywordtypes
							foreach (XmlNode node2 in node.ChildNodes)
							{

								if (node2.LocalName != "#whitespace")
								{
									// new Tagtype
									string name = node2.Attributes["name"].Value;
									TagType tt;

									tt = KeywordTypes.Find(name) as TagType;
									// For the child of each child of keywordtypes
									if (node2.HasChildNodes)
									{
										foreach (XmlNode node3 in node2.ChildNodes)
										{
											// it should be in the classes element
											if (node3.Name == "classes")
											{
												foreach (XmlNode node4 in node3.ChildNodes)
												{
													if (node4.LocalName != "#whitespace")
													{
														String className = node4.Attributes["name"].Value;
														TagClass c1 = KeywordClasses.Find(className);
														if (c1 != null && tt != null)
														{
															tt.Classes.Add(c1);
															c1.TagTypes.Add(tt);

														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
				finally
				{
					c.Close();
				}
			}
		}

		/// <summary>
		/// Every readable version is saved in the version 3 layout, so loading and then saving
		/// converts an older index. Any other value, above 3 or the -1 held before Load, writes
		/// nothing.
		/// </summary>
		public void WriteIndex()
		{
			if (IndexVersion == 1)
				WriteIndexV3();
			if (IndexVersion == 2)
				WriteIndexV3();
			if (IndexVersion == 3)
				WriteIndexV3();
		}

		/// <summary>
		/// Flat version 1 layout: an index root with version "1" and one file element per document,
		/// with no declaration and no formatting whitespace.
		/// </summary>
		private void WriteIndexV1()
		{
			XmlWriter writer = new XmlTextWriter(IndexFile, Encoding.UTF8);
			try
			{
				XmlDocument doc = new XmlDocument();
				// Create and append the top most XML element.
				XmlElement index = doc.CreateElement("index");
				doc.AppendChild(index);
				XmlAttribute attVersion = doc.CreateAttribute("version");
				attVersion.Value = "1";
				index.Attributes.Append(attVersion);
				foreach (Document file in DocumentIndex.Values)
				{
					XmlElement fileElement = doc.CreateElement("file");
					XmlAttribute attName = doc.CreateAttribute("name");
					XmlAttribute attTags = doc.CreateAttribute("tags");


					attName.Value = file.FileName;
					attTags.Value = file.Keywords;

					fileElement.Attributes.Append(attName);
					fileElement.Attributes.Append(attTags);
					index.AppendChild(fileElement);
				}
				doc.WriteContentTo(writer);
			}
			catch (Exception)
			{
				throw;
			}
			finally
			{
				writer.Close();
			}
		}

		/// <summary>
		/// Appends count tabs as whitespace nodes; counts 1 to 3 use a single node, larger counts
		/// one node per tab, and zero or negative counts append nothing.
		/// </summary>
		private void Tab(XmlDocument doc, XmlNode node, int count)
		{
			if (count == 1)
				node.AppendChild(doc.CreateWhitespace("\t"));
			else if (count == 2)
				node.AppendChild(doc.CreateWhitespace("\t\t"));
			else if (count == 3)
				node.AppendChild(doc.CreateWhitespace("\t\t\t"));
			else
			{
				for (int i = 0; i < count; i++)
					node.AppendChild(doc.CreateWhitespace("\t"));
			}
		}

		/// <summary>
		/// Appends a CRLF whitespace node; together with Tab this formats the XML by hand, because
		/// the writer itself adds no indentation.
		/// </summary>
		private void NewLine(XmlDocument doc, XmlNode node)
		{
			node.AppendChild(doc.CreateWhitespace("\r\n"));
		}

		/// <summary>
		/// Version 2 layout: a declaration, then an index root holding files, keywordclasses and
		/// keywordtypes, with indentation inserted as whitespace nodes. A type element gets a
		/// nested classes element only when the type has classes.
		/// </summary>
		private void WriteIndexV2()
		{
			XmlWriter writer = new XmlTextWriter(IndexFile, Encoding.UTF8);
			try
			{
				XmlDocument doc = new XmlDocument();
				// Create and append the top most XML element.

				XmlDeclaration dec = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
				XmlElement index = doc.CreateElement("index");


				// The declaration has to be the document's first child, before the root element is
				// appended.
				doc.AppendChild(dec);
				NewLine(doc, doc);

				doc.AppendChild(index);
				XmlAttribute attVersion = doc.CreateAttribute("version");
				attVersion.Value = "2";
				index.Attributes.Append(attVersion);
				XmlNode filesNode = doc.CreateElement("files");
				NewLine(doc, filesNode);

				NewLine(doc, index);

				foreach (Document file in DocumentIndex.Values)
				{
					XmlElement fileElement = doc.CreateElement("file");
					XmlAttribute attName = doc.CreateAttribute("name");
					XmlAttribute attTags = doc.CreateAttribute("tags");

					attName.Value = file.FileName;
					attTags.Value = file.Keywords;

					fileElement.Attributes.Append(attName);
					fileElement.Attributes.Append(attTags);

					Tab(doc, filesNode, 2);
					filesNode.AppendChild(fileElement);

					NewLine(doc, filesNode);
				}
				Tab(doc, filesNode, 1);
				Tab(doc, index, 1);
				index.AppendChild(filesNode);

				NewLine(doc, index);


				// keyword classes
				XmlNode kwc = doc.CreateElement("keywordclasses");

				NewLine(doc, kwc);

				foreach (TagClass tc in KeywordClasses)
				{



					XmlElement c = doc.CreateElement("class");

					XmlAttribute att = doc.CreateAttribute("name");

					att.Value = tc.Name;

					c.Attributes.Append(att);


					Tab(doc, kwc, 2);
					kwc.AppendChild(c);

					NewLine(doc, kwc);

				}
				Tab(doc, kwc, 1);
				Tab(doc, index, 1);
				index.AppendChild(kwc);
				NewLine(doc, index);

				XmlNode keywordTypes = doc.CreateElement("keywordtypes");

				Tab(doc, index, 1);
				index.AppendChild(keywordTypes);
				NewLine(doc, keywordTypes);

				NewLine(doc, index);

				foreach (TagType type in KeywordTypes)
				{


					XmlElement k = doc.CreateElement("type");
					XmlAttribute attName = doc.CreateAttribute("name");
					attName.Value = type.Name;
					k.Attributes.Append(attName);
					if (type.Classes.Count > 0)
					{
						XmlElement theclasses = doc.CreateElement("classes");

						NewLine(doc, k);

						Tab(doc, k, 3);
						XmlNode node = k.AppendChild(theclasses);
						NewLine(doc, theclasses);

						NewLine(doc, k);
						Tab(doc, k, 2);

						foreach (TagClass tc in type.Classes)
						{



							XmlElement c = doc.CreateElement("class");

							XmlAttribute att = doc.CreateAttribute("name");

							att.Value = tc.Name;

							c.Attributes.Append(att);


							Tab(doc, node, 4);
							node.AppendChild(c);

							NewLine(doc, node);

						}
						Tab(doc, theclasses, 3);
					}

					Tab(doc, keywordTypes, 2);
					keywordTypes.AppendChild(k);


					NewLine(doc, keywordTypes);
				}
				Tab(doc, keywordTypes, 1);

				doc.WriteContentTo(writer);

			}
			catch (Exception)
			{
				throw;
			}
			finally
			{
				writer.Close();
			}
		}

		/// <summary>
		/// Version 3 layout, which ReadIndexV3 reads: like version 2, plus a sites section between
		/// files and keywordclasses. The file is overwritten and the writer is closed in finally
		/// even when writing fails.
		/// </summary>
		private void WriteIndexV3()
		{
			XmlWriter writer = new XmlTextWriter(IndexFile, Encoding.UTF8);
			try
			{
				XmlDocument doc = new XmlDocument();
				// Create and append the top most XML element.

				XmlDeclaration dec = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
				XmlElement index = doc.CreateElement("index");


				doc.AppendChild(dec);
				NewLine(doc, doc);

				doc.AppendChild(index);
				XmlAttribute attVersion = doc.CreateAttribute("version");
				attVersion.Value = "3";
				index.Attributes.Append(attVersion);
				XmlNode filesNode = doc.CreateElement("files");
				NewLine(doc, filesNode);

				NewLine(doc, index);

				XmlNode sitesNode = doc.CreateElement("sites");

				NewLine(doc, sitesNode);

				NewLine(doc, index);

				foreach (Document file in DocumentIndex.Values)
				{
					// Exact runtime type test: only WebDocument itself goes to sites with its
					// absolute URI, title and tags; everything else, subclasses of WebDocument
					// included, goes to files with name and tags.
					if (file.GetType() == typeof(WebDocument))
					{
						WebDocument page = file as WebDocument;
						XmlElement siteElement = doc.CreateElement("site");
						XmlAttribute attUri = doc.CreateAttribute("name");
						XmlAttribute attTitle = doc.CreateAttribute("title");
						XmlAttribute attTags = doc.CreateAttribute("tags");

						attUri.Value = page.Uri.AbsoluteUri;
						attTitle.Value = page.Title;
						attTags.Value = page.Keywords;

						siteElement.Attributes.Append(attUri);
						siteElement.Attributes.Append(attTitle);
						siteElement.Attributes.Append(attTags);

						Tab(doc, sitesNode, 2);
						sitesNode.AppendChild(siteElement);

						NewLine(doc, sitesNode);
					}
					else
					{
						XmlElement fileElement = doc.CreateElement("file");
						XmlAttribute attName = doc.CreateAttribute("name");
						XmlAttribute attTags = doc.CreateAttribute("tags");

						attName.Value = file.FileName;
						attTags.Value = file.Keywords;

						fileElement.Attributes.Append(attName);
						fileElement.Attributes.Append(attTags);

						Tab(doc, filesNode, 2);
						filesNode.AppendChild(fileElement);

						NewLine(doc, filesNode);
					}
				}
				// A section is appended to the root only after its children are built; the readers
				// find sections by name, so they do not rely on this order.
				Tab(doc, filesNode, 1);
				Tab(doc, index, 1);
				index.AppendChild(filesNode);

				NewLine(doc, index);

				Tab(doc, sitesNode, 1);
				Tab(doc, index, 1);
				index.AppendChild(sitesNode);

				NewLine(doc, index);

				// keyword classes
				XmlNode kwc = doc.CreateElement("keywordclasses");

				NewLine(doc, kwc);

				foreach (TagClass tc in KeywordClasses)
				{
					XmlElement c = doc.CreateElement("class");

					XmlAttribute att = doc.CreateAttribute("name");

					att.Value = tc.Name;

					c.Attributes.Append(att);


					Tab(doc, kwc, 2);
					kwc.AppendChild(c);

					NewLine(doc, kwc);

				}
				Tab(doc, kwc, 1);
				Tab(doc, index, 1);
				index.AppendChild(kwc);
				NewLine(doc, index);

				XmlNode keywordTypes = doc.CreateElement("keywordtypes");

				Tab(doc, index, 1);
				index.AppendChild(keywordTypes);
				NewLine(doc, keywordTypes);

				NewLine(doc, index);

				foreach (TagType type in KeywordTypes)
				{


					XmlElement k = doc.CreateElement("type");
					XmlAttribute attName = doc.CreateAttribute("name");
					attName.Value = type.Name;
					k.Attributes.Append(attName);
					if (type.Classes.Count > 0)
					{
						XmlElement theclasses = doc.CreateElement("classes");

						NewLine(doc, k);

						Tab(doc, k, 3);
						// AppendChild returns the appended element, so node and theclasses refer
						// to the same classes element.
						XmlNode node = k.AppendChild(theclasses);
						NewLine(doc, theclasses);

						NewLine(doc, k);
						Tab(doc, k, 2);

						foreach (TagClass tc in type.Classes)
						{



							XmlElement c = doc.CreateElement("class");

							XmlAttribute att = doc.CreateAttribute("name");

							att.Value = tc.Name;

							c.Attributes.Append(att);


							Tab(doc, node, 4);
							node.AppendChild(c);

							NewLine(doc, node);

						}
						Tab(doc, theclasses, 3);
					}

					Tab(doc, keywordTypes, 2);
					keywordTypes.AppendChild(k);


					NewLine(doc, keywordTypes);
				}
				Tab(doc, keywordTypes, 1);

				doc.WriteContentTo(writer);

			}
			catch (Exception)
			{
				throw;
			}
			finally
			{
				writer.Close();
			}
		}

		public TagInstanceList KeywordInstances
		{
			get { return myKeywordInstances; }
			set { myKeywordInstances = value; }
		}

		public TagTypeList KeywordTypes
		{
			get { return myKeywordTypes; }
		}

		public TagClassList KeywordClasses
		{
			get { return myKeywordClasses; }
		}

		/// <summary>
		/// Returns the updated deployment version when the application runs as a ClickOnce
		/// deployment, a fixed string otherwise; if reading the deployment version fails, the
		/// result stays "demo".
		/// </summary>
		public string GetVersionText()
		{
			string version = "demo";
			if (ApplicationDeployment.IsNetworkDeployed)
			{
				try
				{
					version = string.Format("{0}", ApplicationDeployment.CurrentDeployment.UpdatedVersion.ToString());
				}
				catch (DeploymentException)
				{
				}
			}
			else
			{
				version = "1.0.0.80";
			}
			return version;
		}

		/// <summary>
		/// Copies every indexed document into a new list, so ApplyFilter can remove entries without
		/// touching the index.
		/// </summary>
		public List<Document> GetFilteredList(TagFilter pState)
		{
			List<Document> documents = new List<Document>();
			foreach (Document file in DocumentIndex.Values)
			{
				documents.Add(file);
			}

			ApplyFilter(ref documents, pState);
			return documents;
		}

		/// <summary>
		/// Removes entries in place, stepping i and length back after each RemoveAt so the element
		/// that moved into slot i is checked next. E.g. [A untagged, B untagged, C tagged] with
		/// WithKeywords: i=0 removes A, i=0 again removes B, then C stays.
		/// </summary>
		private void ApplyFilter(ref List<Document> pDocuments, TagFilter pState)
		{
			if (pState == TagFilter.None)
			{
				return;
			}

			int length = pDocuments.Count;
			switch (pState)
			{
				case TagFilter.WithKeywords:
					for (int i = 0; i < length; i++)
					{
						Document context = pDocuments[i];
						if (context == null | !context.HasKeywords)
						{
							pDocuments.RemoveAt(i);
							i--;
							length--;
						}
					}
					break;
				case TagFilter.WithoutKeywords:
					for (int i = 0; i < length; i++)
					{
						Document context = pDocuments[i];
						if (context.HasKeywords)
						{
							pDocuments.RemoveAt(i);
							i--;
							length--;
						}
					}
					break;
				case TagFilter.None:
					break;
			}
		}

		// Only matches tags that match the exact same string as pTagToRemove.
		public string RemoveSearchText(string pTagToRemove, string pSearchText)
		{
			// Every occurrence of the text is replaced by a space, then Split and Merge rebuild
			// the string, which turns quoted phrases into plain words placed first. E.g. removing
			// "cat" from "cat dog" gives " dog", split into "" and "dog", merged as "dog". Empty
			// search text gives an empty string; an empty tag to remove gives null.
			string result = null;
			if (pSearchText == String.Empty | pSearchText.Length == 0)
			{
				result = String.Empty;
			}
			else if (pTagToRemove.Length > 0)
			{
				result = pSearchText.Replace(pTagToRemove, " ");
				result = Merge(Split(result));
			}
			return result;
		}

		/// <summary>
		/// Takes each double-quoted phrase out first, adding it without quotes, then splits what is
		/// left on spaces and stray quotes, keeping empty pieces. E.g. a "b c" d gives "b c", then
		/// "a", "", "d".
		/// </summary>
		internal static List<string> Split(string current)
		{
			List<String> result = new List<String>();
			if (current.Contains("\""))
			{
				MatchCollection quotes = Regex.Matches(current, "[\"][^\"]*[\"]");
				foreach (Match substring in quotes)
				{
					current = current.Replace(substring.Value, string.Empty);
					string str = substring.Value.Replace("\"", string.Empty);
					result.Add(str);
				}
			}
			string[] spaces = current.Split(new char[] { ' ', '"' });
			foreach (string each in spaces)
			{
				result.Add(each);
			}
			return result;
		}

		/// <summary>
		/// Adds one space after each item and trims the ends; empty items still add a space, so the
		/// Split example above becomes "b c a  d" with two spaces before d.
		/// </summary>
		private string Merge(List<String> splits)
		{
			StringBuilder sb = new StringBuilder();
			foreach (String each in splits)
			{
				sb.Append(each);
				sb.Append(" ");
			}
			return sb.ToString().Trim();
		}

		/// <summary>
		/// Excludes null, the empty string, a single space, a hyphen and a CRLF pair; any other
		/// string, including every one longer than two characters, is kept.
		/// </summary>
		public static bool IsKeywordExcluded(String keyword)
		{
			if (keyword == null)
				return true;
			if (keyword.Length > 2)
				return false;
			if (keyword == String.Empty)
				return true;
			if (keyword.Equals(" ") | keyword.Equals("-") | keyword.Equals("\r\n"))
				return true;
			return false;
		}

		/// <summary>
		/// Existing files come back as FileInfo and existing folders as DirectoryInfo. A path that
		/// exists as neither still yields a FileInfo, except when it starts with "::" or the
		/// FileInfo constructor throws ArgumentException; both give null.
		/// </summary>
		public static FileSystemInfo GetFileOrFolder(string file)
		{
			FileSystemInfo fileOrDirectory = null;
			if (System.IO.File.Exists(file))
			{
				fileOrDirectory = new FileInfo(file);

			}
			else if (Directory.Exists(file))
			{
				fileOrDirectory = new DirectoryInfo(file);
			}
			else
			{
				try
				{
					// Filter out some drag and drop heresies form explorer and oppera
					if (file.StartsWith("::"))
					{
						fileOrDirectory = null;
					}
					else
					{
						fileOrDirectory = new FileInfo(file);
					}
				}
				catch (System.ArgumentException)
				{
					fileOrDirectory = null;
				}
			}
			return fileOrDirectory;
		}

		/// <summary>
		/// Wraps a keyword containing a space in double quotes, so Split keeps it as one phrase;
		/// null and empty strings come back unchanged.
		/// </summary>
		public static string FormatKeyword(string keyword)
		{
			if (keyword == null)
				return null;
			if (keyword.Length == 0)
				return keyword;
			if (keyword.Contains(" "))
				return string.Format("\"{0}\"", keyword);
			else
				return keyword;
		}

		/// <summary>
		/// Joins the type names, each followed by a space, and runs the string search; a name
		/// containing a space becomes separate words there, because that search splits on single
		/// spaces.
		/// </summary>
		public List<Document> Search(TagTypeList keywords)
		{
			StringBuilder keywordstr = new StringBuilder();
			foreach (TagType tag in keywords)
			{
				keywordstr.AppendFormat("{0} ", tag.Name);
			}
			return this.Search(keywordstr.ToString());
		}

		private Func<Document, DateTime> ModifiedDate;

		/// <summary>
		/// A document is found only if every word matches: ext= needs an exact File type with that
		/// extension, fn= a substring of the full path, and any other word a case-insensitive
		/// substring of the keywords text. Only documents that still exist are returned, and an
		/// all-blank query returns an empty list. Empty words from doubled spaces match any text
		/// and change nothing.
		/// </summary>
		public List<Document> Search(String keywords)
		{
			List<Document> documents = new List<Document>();
			if (keywords.Trim().Length == 0)
			{
				return documents;
			}
			String[] keywordsList = keywords.Split(' ');
			String tags;
			bool wasFound;
			foreach (Document file in DocumentIndex.Values)
			{
				tags = file.Keywords;
				wasFound = true;
				// all tags and are required
				foreach (String current in keywordsList)
				{
					// On its own this marker rejects every document; Search with folders checks
					// for it first and lists the folders directly instead.
					if (current.Equals("[0..0]"))
					{
						wasFound = false;
						continue;
					}
					if (current.Equals("[1..*]"))
					{
						continue;
					}
					// E.g. ext=pdf keeps a File whose extension is ".pdf"; the comparison is
					// case-sensitive, so ".PDF" fails, as does any document that is not exactly a
					// File.
					if (current.StartsWith("ext="))
					{
						if (file.GetType() == typeof(File))
							wasFound &= file.Info.Extension.Equals("." + current.Substring(4));
						else
							wasFound = false;
					}
					else if (current.StartsWith("fn="))
					{
						// Ordinal, case-sensitive substring test on the full path.
						wasFound &= file.Info.FullName.Contains(current.Substring(3));
					}
					else if (tags.ToLower().Contains(current.ToLower()))
					{
						// A matching tag keeps the document as found so far.
					}
					else
					{
						// previous tags don't match so we don't need to continue with the rest
						wasFound = false;
						break;
					}
				}
				if (wasFound)
				{
					if (file.Exists)
						documents.Add(file);
				}
			}
			return documents;
		}

		/// <summary>
		/// With "[0..0]" or "*.*" in the query, every entry directly inside the given folders is
		/// returned, with no tag matching and without the contents of subfolders. Otherwise the tag
		/// search runs, and a result is kept when its lower-cased full path starts with the
		/// lower-cased path of one of the folders; the break keeps a document from being added
		/// twice.
		/// </summary>
		public List<Document> Search(String keywords, List<DirectoryInfo> directories)
		{
			List<Document> documents = new List<Document>();
			if (keywords.Contains("[0..0]") || keywords.Contains("*.*"))
			{
				foreach (DirectoryInfo dir in directories)
				{
					foreach (FileSystemInfo info in dir.GetFileSystemInfos())
					{
						documents.Add(DocumentIndex.GetOrCreateDocument(info.FullName));
					}
				}
			}
			else
			{
				List<Document> docs = Search(keywords);
				foreach (Document d in docs)
				{
					String tags = d.Info.FullName.ToLower();
					foreach (DirectoryInfo di in directories)
					{
						if (tags.StartsWith(di.FullName.ToLower()))
						{
							documents.Add(d);
							break;
						}
					}
				}
			}
			return documents;
		}

		public string CurrentKeyword
		{
			get { return myCurrentKeyword; }
			set { myCurrentKeyword = value; }
		}

		public Documents DocumentIndex
		{
			get { return myDocumentIndex; }
			set { myDocumentIndex = value; }
		}
        /// <summary>
        /// Removes each given document from DocumentIndex, in list order.
        /// </summary>
        public void CleanKeywords(List<Document> removals)
        {
            foreach (Document file in removals)
            {
                DocumentIndex.Remove(file);
            }
        }

		/// <summary>
		/// One logged issue; Date, Time and Location are stored as attributes and Exception as the
		/// element's text.
		/// </summary>
		private class ErrorLog
		{
			private string myDate;
			private string myTime;
			private string myLocation;
			private string myException;

			public String Date
			{
				get { return myDate; }
				set { myDate = value; }
			}

			public String Time
			{
				get { return myTime; }
				set { myTime = value; }
			}

			public String Location
			{
				get { return myLocation; }
				set { myLocation = value; }
			}

			public String Exception
			{
				get { return myException; }
				set { myException = value; }
			}
		}

		/// <summary>
		/// Predicate for FindAll: true when the tag instance's name starts with the directory path,
		/// ignoring case. The first-character and first-four-character tests only reject early and
		/// the final StartsWith decides; e.g. a directory C:\Docs matches the name c:\docs\a.txt.
		/// </summary>
		public class TagInstanceMatcher
		{
			private string _dir;

			public TagInstanceMatcher(string directory)
			{
				_dir = directory.ToLower();
			}

			public bool Match(TagInstance item)
			{
				string name = item.Name;
				if (name.Length > 0)
				{
					if (char.ToLower(name[0]) != _dir[0])
						return false;
				}
				if (name.Length > 4 && _dir.Length > 4)
				{
					if (!name.Substring(0, 4).ToLower().Equals(_dir.Substring(0, 4)))
						return false;
				}
				return name.ToLower().StartsWith(_dir);
			}
		}

		/// <summary>
		/// Appends the issues in the file to any already in memory, reading the location, date and
		/// time attributes and the element text; whitespace nodes are skipped.
		/// </summary>
		public void ReadErrors()
		{
			if (System.IO.File.Exists(IssueFile))
			{
				XmlTextReader tr = new XmlTextReader(IssueFile);
				try
				{
					tr.Read();

					XmlDocument doc = new XmlDocument();
					XmlNode xnode = doc.ReadNode(tr);

					foreach (XmlNode node in xnode.ChildNodes)
					{
						if (node.LocalName != "#whitespace")
						{
							ErrorLog log = new ErrorLog();
							log.Location = node.Attributes["location"].Value;
							log.Date = node.Attributes["date"].Value;
							log.Time = node.Attributes["time"].Value;
							log.Exception = node.InnerText;
							Issues.Add(log);
						}
					}
				}
				finally
				{
					tr.Close();
				}
			}
		}

		/// <summary>
		/// Overwrites the issues file with every issue in memory, in list order, in the layout
		/// ReadErrors reads.
		/// </summary>
		public void WriteErrors()
		{
			XmlWriter writer = new XmlTextWriter(IssueFile, Encoding.UTF8);
			try
			{
				XmlDocument doc = new XmlDocument();

				XmlElement issues = doc.CreateElement("issues");
				doc.AppendChild(issues);

				foreach (ErrorLog log in Issues)
				{
					XmlElement issue = doc.CreateElement("issue");

					XmlAttribute attdate = doc.CreateAttribute("date");
					XmlAttribute atttime = doc.CreateAttribute("time");
					XmlAttribute attlocation = doc.CreateAttribute("location");

					attdate.Value = log.Date;
					atttime.Value = log.Time;
					attlocation.Value = log.Location;

					issue.Attributes.Append(attdate);
					issue.Attributes.Append(atttime);
					issue.Attributes.Append(attlocation);

					issue.AppendChild(doc.CreateTextNode(log.Exception));
					issues.AppendChild(issue);
				}
				doc.WriteContentTo(writer);
			}
			catch (Exception)
			{
				throw;
			}
			finally
			{
				writer.Close();
			}
		}

		/// <summary>
		/// Stamps the issue with the current local date and time in long format and flattens the
		/// exception into one string, joining Data, HelpLink, inner exception, message, source,
		/// stack trace and target site with no separator. Only memory changes; WriteErrors saves
		/// it.
		/// </summary>
		public void ReportError(String location, System.Exception e)
		{
			ErrorLog log = new ErrorLog();
			log.Date = DateTime.Now.ToLongDateString();
			log.Time = DateTime.Now.ToLongTimeString();
			log.Location = location;
			log.Exception = e.Data + "" + e.HelpLink + "" + e.InnerException + "" + e.Message + "" + e.Source + "" + e.StackTrace + "" + e.TargetSite;
			Issues.Add(log);
		}


		/// <summary>
		/// Collects the tag instances whose name starts with the folder path and returns their
		/// types, preceded by the Empty and Any tags when asked for. A null folder gives an empty
		/// list even when those flags are set.
		/// </summary>
		public TagTypeList GetKeywordTypesByFolder(DirectoryInfo di, bool showEmptyTag, bool showAnyTag)
		{
			TagTypeList tagtypes = new TagTypeList();
			if (di == null)
				return tagtypes;

			List<TagInstance> folderInstances = KeywordInstances.FindAll(new TagInstanceMatcher(di.FullName).Match);

			if (showEmptyTag)
			{
				tagtypes.Add(TagTypeList.EmptyTag);
			}
			if (showAnyTag)
			{
				tagtypes.Add(TagTypeList.AnyTag);
			}
			// The instances are copied into a TagInstanceList so its TagTypes member can be used.
			TagInstanceList l = new TagInstanceList();
			l.AddRange(folderInstances);
			// The instances' own types follow the Empty and Any tags added above.
			tagtypes.AddRange(l.TagTypes);

			return tagtypes;
		}

		/// <summary>
		/// Case-insensitive name comparison of two nodes; false when the second node is null, and
		/// two null names count as equal.
		/// </summary>
		public static Func<INode, INode, bool> EqualName = (node1, node) =>
			{
				return node != null && (node.Name == null ? node1.Name == null : node1.Name != null && node1.Name.ToLower().Equals(node.Name.ToLower()));
			};

		public List<Document> Monitor
		{
			get { return myMonitor; }
			set { myMonitor = value; }
		}

		/// <summary>
		/// Adds a listed path to Monitor only if it still exists as a folder, so folders removed
		/// from disk drop out of the list at the next WriteMonitor.
		/// </summary>
		public void ReadMonitor()
		{
			if (System.IO.File.Exists(MonitorFile))
			{
				XmlTextReader tr = new XmlTextReader(MonitorFile);
				try
				{
					tr.Read();
					XmlDocument doc = new XmlDocument();
					XmlNode xnode = doc.ReadNode(tr);

					foreach (XmlNode node in xnode.ChildNodes)
					{
						if (node.LocalName != "#whitespace")
						{
							String fn = node.Attributes["name"].Value;
							if (Directory.Exists(fn))
								Monitor.Add(DocumentIndex.GetOrCreateDocument(fn));
						}
					}
				}
				finally
				{
					tr.Close();
				}
			}
		}

		/// <summary>
		/// Overwrites the monitor file with one file element per monitored entry, its full path in
		/// the name attribute, in the layout ReadMonitor reads.
		/// </summary>
		public void WriteMonitor()
		{
			XmlWriter writer = new XmlTextWriter(MonitorFile, Encoding.UTF8);
			try
			{
				XmlDocument doc = new XmlDocument();

				XmlElement monitor = doc.CreateElement("monitor");
				doc.AppendChild(monitor);

				foreach (Document file in Monitor)
				{
					XmlElement fileElement = doc.CreateElement("file");
					XmlAttribute attName = doc.CreateAttribute("name");

					attName.Value = file.Info.FullName;

					fileElement.Attributes.Append(attName);
					monitor.AppendChild(fileElement);
				}
				doc.WriteContentTo(writer);
			}
			catch (Exception)
			{
				throw;
			}
			finally
			{
				writer.Close();
			}
		}

		/// <summary>
		/// Bound in the constructor; GetRecentFiles calls MatchTimeFrame.
		/// </summary>
		private Func<Document, List<FileSystemInfo>> GetFileSystemInfosFromDirectory;
		private Func<FileSystemInfo, TimeFrame, bool> MatchCreationTime;
		private Func<Document, TimeFrame, bool>
				MatchTimeFrame;

		/// <summary>
		/// Lists every entry under the folder in pre-order: each entry is followed by its own
		/// subtree when it is a folder. A document whose Info is not a folder gives an empty list.
		/// </summary>
		private List<Document> GetRecurrentDirectoriesAndFiles(Document doc)
		{
			DirectoryInfo dir = doc.Info as DirectoryInfo;
			List<Document> result = new List<Document>();
			if (dir == null)
				return result;
			foreach (FileSystemInfo info in dir.GetFileSystemInfos())
			{
				Document d = DocumentIndex.GetOrCreateDocument(info.FullName);
				result.Add(d);
				if (info as DirectoryInfo != null)
					result.AddRange(GetRecurrentDirectoriesAndFiles(d));
			}
			return result;
		}

		/// <summary>
		/// Walks all monitored folders, keeps the entries whose creation time falls in the frame,
		/// and sorts them newest first.
		/// </summary>
		public List<Document> GetRecentFiles(TimeFrame frame)
		{
			List<Document> recurrent = new List<Document>();
			List<Document> result = new List<Document>();
			// retrieve all creation time of all files/subfiles of all monitored dirs
			foreach (Document doc in Monitor)
			{
				recurrent.AddRange(GetRecurrentDirectoriesAndFiles(doc));
			}
			// for each differentiate in proper instantiated documents
			foreach (Document d in recurrent)
			{
				// which match the timeframe interval
				if (MatchTimeFrame(d, frame))
					result.Add(d);
			}
			result.Sort(CompareFileSystemInfoByDate);
			// and return the list
			return result;
		}

		/// <summary>
		/// The arguments are compared in reverse order, so later creation times sort first.
		/// </summary>
		private static int CompareFileSystemInfoByDate(Document fs1, Document fs2)
		{
			return fs2.Info.CreationTime.CompareTo(fs1.Info.CreationTime);
		}

		/// <summary>
		/// Iterates over a copy of the index values, so the loop is not disturbed when
		/// GetOrCreateDocument adds to the index. Each indexed entry of exact type File that no
		/// longer exists becomes a key; its path is then tried on each ready fixed or network
		/// drive, and every file or folder found there is added as a candidate for that key.
		/// </summary>
		public DocumentMap GetCleanupList()
		{
			List<DriveInfo> drives = GetDrives();
			DocumentMap removeFiles = new DocumentMap();
			Console.WriteLine(DateTime.Now.ToString());
			List<Document> docs = new List<Document>(DocumentIndex.Values);
			foreach (Document file in docs)
			{
				if (file.GetType() == typeof(File))
                {
					// Ignore existing files
                    if (!file.Exists)
					{
						removeFiles.Add(file);
						// E.g. a missing E:\Photos\a.jpg has root E:\; on a drive whose root is
						// F:\ the path becomes F:\Photos\a.jpg, and if that exists it is the
						// entry's candidate, which GetMovedFilesAndFolders treats as a move when
						// it is the only one.
						String root = Path.GetPathRoot(file.FileName);
						foreach (DriveInfo drive in drives)
						{
							String dr = drive.RootDirectory.Name;
							String name = file.FileName.Replace(root, dr);
							FileInfo fi1 = new FileInfo(name);
							if (fi1.Exists)
								removeFiles.Add(file, DocumentIndex.GetOrCreateDocument(fi1));
							else
							{
								DirectoryInfo info = new DirectoryInfo(name);
								if (info.Exists)
									removeFiles.Add(file, DocumentIndex.GetOrCreateDocument(info));
							}
						}
					}
				}
			}
			return removeFiles;
		}

    }
}

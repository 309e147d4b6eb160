/*
 * Exports chosen folders of the store at SourceOSTPath into another format: a new PST, one EML,
 * VCF, ICS, MSG, HTML or CSV file per item, or MBOX files. LoadData sets up the controls and, for
 * two format options, a shared reportWriter. It then opens the source with
 * PersonalStorage.FromFile and walks FolderList, exporting each folder for which IsNodeChecked
 * returns true. Every branch reads the folder's contents, updates progress controls through Invoke
 * when off the UI thread, and stops early when gCounter is 1 or, unless SoftwareAs is "1999",
 * after a per-folder count. The fields pst, f1 and reportWriter carry state between the steps; the
 * source is disposed in a finally, after which ResetControls and ReleaseStore end the run.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Text;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Aspose.Email;
using Aspose.Email.Calendar;
using Aspose.Email.Storage.Pst;
using Aspose.Email.Mapi;
using Microsoft.Win32;

namespace AlbeZo
{
	public partial class SaveData : Form
	{
		/// <summary>
		/// Runs one whole export from SourceOSTPath to gDestinationFolder, with the
		/// PstConversionType string choosing the branch; a type matching no branch opens and
		/// disposes the source but writes nothing. Its signature matches DoWorkEventHandler, and
		/// when it runs off the UI thread every control change goes through Invoke. If the source
		/// file does not exist, the method returns at once with no message and no control change.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void LoadData(object sender, DoWorkEventArgs doWorkEventArgs)
		{
			if (File.Exists(this.SourceOSTPath))
			{
				try
				{
					// On a worker thread the UI setup is handed to PrepareConversion on the UI
					// thread, and the two report writers below are not opened in this method; only
					// on the UI thread are the controls and writers set directly.
					if (this.convertButton.InvokeRequired)
					{
						this.convertButton.Invoke(new MethodInvoker(this.PrepareConversion));
					}
					else
					{
						this.convertButton.Enabled = false;
						this.browseButton.Enabled = false;
						this.loadingPanel.Visible = true;
						this.loadingCircle.Active = true;
						try
						{
							// With the second format radio button and its option box both checked,
							// reportWriter is opened as one UTF-8 file under gDestinationFolder,
							// replacing any earlier file because append is false; the VCF branch
							// later appends every contact to it. A failed open is swallowed and
							// leaves reportWriter unchanged.
							if (this.formatRadioButton2.Checked && this.format2OptionCheckBox.Checked)
							{
								string filePath = this.gDestinationFolder + "\\IEC2141D49F545180BECFCFB812A19038";
								this.reportWriter = new StreamWriter(filePath, false, Encoding.UTF8);
							}
						}
						catch
						{
						}
						try
						{
							// Same as above for the third format radio button and its option box,
							// which the ICS branch uses for one combined calendar file. If both
							// pairs were checked, this open replaces the first writer in the
							// single reportWriter field.
							if (this.formatRadioButton3.Checked && this.format3OptionCheckBox.Checked)
							{
								string filePath = this.gDestinationFolder + "\\IEC2141D49F545180BECFCFB812A19249";
								this.reportWriter = new StreamWriter(filePath, false, Encoding.UTF8);
							}
						}
						catch
						{
						}
					}
					PersonalStorage personalStorage;
					// The store goes into the pst field for the branches and into a local for the
					// finally below. If FromFile throws, the finally is never entered and the
					// outer catch handles the failure.
					this.pst = (personalStorage = PersonalStorage.FromFile(this.SourceOSTPath));
					try
					{
						// With the merge option on for MBOX, one writer f1 is opened before any
						// folder is read, in a directory named with DestinationStoreName. Every
						// exported folder appends to it, and it is closed only after all branches
						// finish.
						if (this.generalOptionCheckBox.Checked && this.PstConversionType == "MBOX")
						{
							Directory.CreateDirectory(this.gDestinationFolder + "\\IEC2141D49F545180BECFCFB812A1956B" + this.DestinationStoreName);
							string mergePath = this.gDestinationFolder + "\\IEC2141D49F545180BECFCFB812A1956B" + this.DestinationStoreName + "\\IEC2141D49F545180BECFCFB812A1956B.mbox";
							this.f1 = new StreamWriter(mergePath);
						}
						if (this.PstConversionType == "PST")
						{
							// The target store is created from getPSTPath(outputFileName) and
							// DestinationStoreName before any folder is added.
							this.CreatePST(this.getPSTPath(this.outputFileName), this.DestinationStoreName);
							foreach (clsFolderList folderItem in this.FolderList)
							{
								// A confirmed cancel or close sets gCounter, and the run stops at the
								// next folder or item.
								if (this.gCounter == 1)
								{
									break;
								}
								if (this.IsNodeChecked(folderItem.FullPath))
								{
									// Folders are looked up in the open store by the EntryId saved
									// in each FolderList entry. A lookup that fails here is
									// outside the per-folder try, so it ends the whole run through
									// the outer catch.
									FolderInfo objFolder = this.pst.GetFolderById(folderItem.folderInfo.EntryId);
									// AddFolder and initFolder both receive the source folder's
									// full path before any message of this folder is added to
									// currentFolderInfo below.
									this.AddFolder(objFolder.RetrieveFullPath(), objFolder.ContainerClass);
									this.initFolder(objFolder.RetrieveFullPath());
									try
									{
										MessageInfoCollection messageInfoCollection = objFolder.GetContents();
										MethodInvoker method = delegate()
										{
											this.progressBar.Maximum = messageInfoCollection.Count + 1;
											this.progressLabel.Text = "Exporing Current Folder: " + objFolder.RetrieveFullPath() + "";
										};
										// Invoke waits for the delegate to finish, so the folder
										// name and the new Maximum are shown before the first item
										// is read.
										if (this.progressLabel.InvokeRequired)
										{
											this.progressLabel.Invoke(method);
										}
										else
										{
											method();
										}
										// An empty folder still gets its target folder and
										// progress text, but no items.
										if (messageInfoCollection.Count > 0)
										{
											int i = 0;
											int counter = messageInfoCollection.Count;
											foreach (MessageInfo messageInfo in messageInfoCollection)
											{
												if (this.gCounter == 1)
												{
													break;
												}
												// Unless SoftwareAs is "1999", the item loop ends
												// once i exceeds 30. In this branch i grows only
												// after a message was added, so at most 31 messages
												// per folder are copied, and failed items do not
												// count.
												if (this.SoftwareAs != "1999" && i > 30)
												{
													break;
												}
												try
												{
													// A failure on any single item, in extraction or in
													// adding, is swallowed by the catch below, and the
													// loop moves to the next item.
													MapiMessage message = this.pst.ExtractMessage(messageInfo);
													this.currentFolderInfo.AddMessage(message);
													i++;
													// The delegate captures i and counter. Invoke runs
													// it before returning, so the label shows this
													// item's number, for example "Processing item 3 of
													// 40" while i is 3. A message with a null subject
													// leaves the label unchanged.
													MethodInvoker itemMethod = delegate()
													{
														if (message.Subject != null)
														{
															this.currentItemLinkLabel.Text = string.Concat(new object[]
															{
																"Processing item ",
																i,
																" of ",
																counter,
																": ",
																message.Subject,
																""
															});
														}
													};
													if (this.currentItemLinkLabel.InvokeRequired)
													{
														this.currentItemLinkLabel.Invoke(itemMethod);
													}
													else
													{
														itemMethod();
													}
												}
												catch
												{
												}
											}
										}
									}
									catch
									{
									}
								}
							}
						}
						else if (this.PstConversionType == "EML" || this.PstConversionType == "ICS" || this.PstConversionType == "VCF")
						{
							// EML, ICS and VCF share one loop. A directory is made for every
							// checked folder, whatever its kind, and the type then decides per
							// item what is written.
							foreach (clsFolderList folderItem in this.FolderList)
							{
								if (this.gCounter == 1)
								{
									break;
								}
								if (this.IsNodeChecked(folderItem.FullPath))
								{
									FolderInfo objFolder = this.pst.GetFolderById(folderItem.folderInfo.EntryId);
									// The target directory is gDestinationFolder plus the fixed
									// name prefix plus MakeSafeFolderName of the source folder's
									// full path. CreateDirectory does nothing if that directory
									// already exists.
									string folderPath = this.gDestinationFolder + "\\IEC2141D49F545180BECFCFB812A19676" + this.MakeSafeFolderName(objFolder.RetrieveFullPath());
									Directory.CreateDirectory(folderPath);
									try
									{
										MessageInfoCollection messageInfoCollection = objFolder.GetContents();
										MethodInvoker method = delegate()
										{
											this.progressBar.Maximum = messageInfoCollection.Count + 1;
											this.progressLabel.Text = "Exporing Current Folder: " + objFolder.RetrieveFullPath() + "";
										};
										if (this.progressLabel.InvokeRequired)
										{
											this.progressLabel.Invoke(method);
										}
										else
										{
											method();
										}
										if (messageInfoCollection.Count > 0)
										{
											int i = 0;
											int counter = messageInfoCollection.Count;
											foreach (MessageInfo messageInfo in messageInfoCollection)
											{
												if (this.gCounter == 1)
												{
													break;
												}
												// Here i grows only after the item's output step, so
												// items that throw before that point do not count
												// toward the 31 per folder.
												if (this.SoftwareAs != "1999" && i > 30)
												{
													break;
												}
												try
												{
													MapiMessage message = this.pst.ExtractMessage(messageInfo);
													string subject = message.Subject;
													// A null or empty subject becomes empty, and the
													// file name is then only the prefix and the item
													// number.
													if (string.IsNullOrEmpty(subject))
													{
														subject = "";
													}
													// The nine characters Windows forbids in file names,
													// plus the apostrophe, are removed rather than
													// replaced. For example "Re: Q?" becomes "Re Q", and
													// with i at 3 the EML file name ends in "Re Q3.eml".
													// All other characters pass through unchanged.
													subject = subject.Replace("'", "");
													subject = subject.Replace(":", "");
													subject = subject.Replace("|", "");
													subject = subject.Replace("\"", "");
													subject = subject.Replace("\\", "");
													subject = subject.Replace("/", "");
													subject = subject.Replace("*", "");
													subject = subject.Replace("?", "");
													subject = subject.Replace("<", "");
													subject = subject.Replace(">", "");
													// VCF and ICS write only items from folders whose
													// lowercased ContainerClass contains "contact" or
													// "appointment". Items in other folders still raise
													// i and update the label, but nothing is saved for
													// them. EML saves every item.
													if (this.PstConversionType == "VCF")
													{
														try
														{
															if (objFolder.ContainerClass.ToLower().Contains("contact"))
															{
																// The cast throws if ToMapiMessageItem returns
																// something other than a contact. The surrounding
																// catch then skips only this item's output, and i
																// still grows below.
																MapiContact mapiContact = (MapiContact)message.ToMapiMessageItem();
																if (this.format2OptionCheckBox.Checked)
																{
																	try
																	{
																		// The vCard is saved to a temp file, read back
																		// whole, appended to reportWriter with a newline,
																		// and then the temp file is deleted, so the combined
																		// file holds the contacts in loop order. A throw
																		// here, including one from an unopened writer, loses
																		// only this contact.
																		string tempFolder = Path.GetTempPath();
																		string vcfPath = tempFolder + "\\IEC2141D49F545180BECFCFB812A196D1" + subject + i.ToString() + ".vcf";
																		mapiContact.Save(vcfPath, ContactSaveFormat.VCard);
																		StreamReader streamReader = new StreamReader(vcfPath);
																		string value = streamReader.ReadToEnd();
																		streamReader.Close();
																		this.reportWriter.Write(value);
																		this.reportWriter.Write("\n");
																		File.Delete(vcfPath);
																	}
																	catch
																	{
																	}
																}
																else
																{
																	// Without the combine option, each contact becomes
																	// its own .vcf in the folder's directory, named from
																	// the filtered subject and the item number.
																	mapiContact.Save(folderPath + "\\IEC2141D49F545180BECFCFB812A19692" + subject + i.ToString() + ".vcf", ContactSaveFormat.VCard);
																}
															}
														}
														catch
														{
														}
													}
													else if (this.PstConversionType == "ICS")
													{
														try
														{
															if (objFolder.ContainerClass.ToLower().Contains("appointment"))
															{
																MapiCalendar mapiCalendar = (MapiCalendar)message.ToMapiMessageItem();
																// This mirrors the VCF path: format3OptionCheckBox
																// chooses between one combined calendar written
																// through reportWriter and a separate .ics file per
																// appointment.
																if (this.format3OptionCheckBox.Checked)
																{
																	try
																	{
																		string tempFolder = Path.GetTempPath();
																		string icsPath = tempFolder + "\\IEC2141D49F545180BECFCFB812A196EC" + subject + i.ToString() + ".ics";
																		mapiCalendar.Save(icsPath, AppointmentSaveFormat.Ics);
																		StreamReader streamReader2 = new StreamReader(icsPath);
																		string value2 = streamReader2.ReadToEnd();
																		streamReader2.Close();
																		this.reportWriter.Write(value2);
																		this.reportWriter.Write("\n");
																		File.Delete(icsPath);
																	}
																	catch
																	{
																	}
																}
																else
																{
																	mapiCalendar.Save(folderPath + "\\IEC2141D49F545180BECFCFB812A1970C" + subject + i.ToString() + ".ics", AppointmentSaveFormat.Ics);
																}
															}
														}
														catch
														{
														}
													}
													else
													{
														// EML is the remaining type, so every item of a
														// checked folder, of any message class, is saved
														// with DefaultEml options.
														message.Save(folderPath + "\\IEC2141D49F545180BECFCFB812A1972C" + subject + i.ToString() + ".eml", SaveOptions.DefaultEml);
													}
													// In this branch i starts at 0 and grows after the
													// save, so the first file gets number 0. In the MSG,
													// CSV and HTML branches i grows first, so their
													// numbering starts at 1.
													i++;
													MethodInvoker itemMethod = delegate()
													{
														if (message.Subject != null)
														{
															this.currentItemLinkLabel.Text = string.Concat(new object[]
															{
																"Processing item ",
																i,
																" of ",
																counter,
																": ",
																message.Subject,
																""
															});
														}
													};
													if (this.currentItemLinkLabel.InvokeRequired)
													{
														this.currentItemLinkLabel.Invoke(itemMethod);
													}
													else
													{
														itemMethod();
													}
												}
												catch
												{
												}
											}
										}
									}
									catch
									{
									}
								}
							}
						}
						else if (this.PstConversionType == "MSG")
						{
							// MSG writes two files for each mail item: a .msg file and a .csv of
							// its fields, both under the same name.
							foreach (clsFolderList folderItem in this.FolderList)
							{
								if (this.gCounter == 1)
								{
									break;
								}
								if (this.IsNodeChecked(folderItem.FullPath))
								{
									FolderInfo objFolder = this.pst.GetFolderById(folderItem.folderInfo.EntryId);
									string folderPath = this.gDestinationFolder + "\\IEC2141D49F545180BECFCFB812A190C4" + this.MakeSafeFolderName(objFolder.RetrieveFullPath());
									Directory.CreateDirectory(folderPath);
									try
									{
										MessageInfoCollection messageInfoCollection = objFolder.GetContents();
										MethodInvoker method = delegate()
										{
											this.progressBar.Maximum = messageInfoCollection.Count + 1;
											this.progressLabel.Text = "Exporing Current Folder: " + objFolder.RetrieveFullPath() + "";
										};
										if (this.progressLabel.InvokeRequired)
										{
											this.progressLabel.Invoke(method);
										}
										else
										{
											method();
										}
										if (messageInfoCollection.Count > 0)
										{
											int i = 0;
											int counter = messageInfoCollection.Count;
											foreach (MessageInfo messageInfo in messageInfoCollection)
											{
												if (this.gCounter == 1)
												{
													break;
												}
												if (this.SoftwareAs != "1999" && i > 30)
												{
													break;
												}
												try
												{
													MapiMessage message = this.pst.ExtractMessage(messageInfo);
													// i grows before the class check, so skipped
													// appointments, contacts, journal entries, tasks and
													// notes also count toward the limit and the
													// numbering.
													i++;
													// An item is kept only if its lowercased
													// MessageClass contains none of the five words. A
													// skipped item writes no file but still updates the
													// label.
													if (!message.MessageClass.ToLower().Contains("appointment") && !message.MessageClass.ToLower().Contains("contact") && !message.MessageClass.ToLower().Contains("journal") && !message.MessageClass.ToLower().Contains("task") && !message.MessageClass.ToLower().Contains("stickynote"))
													{
														string subject = message.Subject;
														if (string.IsNullOrEmpty(subject))
														{
															subject = "";
														}
														subject = subject.Replace("'", "");
														subject = subject.Replace(":", "");
														subject = subject.Replace("|", "");
														subject = subject.Replace("\"", "");
														subject = subject.Replace("\\", "");
														subject = subject.Replace("/", "");
														subject = subject.Replace("*", "");
														subject = subject.Replace("?", "");
														subject = subject.Replace("<", "");
														subject = subject.Replace(">", "");
														message.Save(folderPath + "\\IEC2141D49F545180BECFCFB812A19429" + subject + i.ToString() + ".msg", SaveOptions.DefaultMsgUnicode);
														string bodyType = "";
														string body = "";
														// The body is chosen by BodyType: Html gives
														// BodyHtml, PlainText gives Body, and any other type
														// is treated as RTF and gives BodyRtf. bodyType
														// records which one was taken.
														if (message.BodyType == BodyContentType.Html)
														{
															bodyType = "html";
															body = message.BodyHtml;
														}
														else if (message.BodyType == BodyContentType.PlainText)
														{
															bodyType = "text";
															body = message.Body;
														}
														else
														{
															bodyType = "rtf";
															body = message.BodyRtf;
														}
														string attachments = "";
														if (message.Attachments.Count > 0)
														{
															foreach (MapiAttachment mapiAttachment in message.Attachments)
															{
																try
																{
																	// Each attachment is written under its own file name
																	// to a new folder of its own in the temp directory, so
																	// attachments of one name keep their own data. The
																	// collected paths are joined with ';'.
																	string attachmentPath = Path.Combine(Directory.CreateDirectory(Path.GetTempPath() + Path.GetRandomFileName()).FullName, Path.GetFileName(mapiAttachment.FileName));
																	// If one attachment fails, it is left out of the
																	// path list, and the remaining attachments are still
																	// written.
																	this.ByteArrayToFile(attachmentPath, mapiAttachment.BinaryData);
																	attachments = attachments + attachmentPath + ";";
																}
																catch
																{
																}
															}
														}
														// The sender text is SenderName, with the address
														// added in angle brackets when it is neither null
														// nor empty, giving Name<address>.
														string senderText = message.SenderName;
														if (message.SenderEmailAddress != "" && message.SenderEmailAddress != null)
														{
															senderText = senderText + "<" + message.SenderEmailAddress + ">";
														}
														string to = "";
														string cc = "";
														string bcc = "";
														// Each To, Cc or Bcc recipient adds
														// DisplayName<EmailAddress>; to its own list. Two To
														// recipients therefore give "A<a>;B<b>;" with a
														// trailing semicolon. Other recipient types are
														// ignored.
														foreach (MapiRecipient mapiRecipient in message.Recipients)
														{
															if (mapiRecipient.RecipientType == MapiRecipientType.MAPI_TO)
															{
																to = string.Concat(new string[]
																{
																	to,
																	mapiRecipient.DisplayName,
																	"<",
																	mapiRecipient.EmailAddress,
																	">;"
																});
															}
															if (mapiRecipient.RecipientType == MapiRecipientType.MAPI_CC)
															{
																cc = string.Concat(new string[]
																{
																	cc,
																	mapiRecipient.DisplayName,
																	"<",
																	mapiRecipient.EmailAddress,
																	">;"
																});
															}
															if (mapiRecipient.RecipientType == MapiRecipientType.MAPI_BCC)
															{
																bcc = string.Concat(new string[]
																{
																	bcc,
																	mapiRecipient.DisplayName,
																	"<",
																	mapiRecipient.EmailAddress,
																	">;"
																});
															}
														}
														// SaveInCSV receives the headers, the body and its
														// type, the attachment paths, the sender, the three
														// recipient lists, DeliveryTime as text and the
														// unfiltered subject. Its file shares the .msg
														// file's name, with .csv in place of .msg.
														this.SaveInCSV(folderPath + "\\IEC2141D49F545180BECFCFB812A19429" + subject + i.ToString() + ".csv", message.Headers.ToString(), body, bodyType, attachments, senderText, to, cc, bcc, message.DeliveryTime.ToString(), message.Subject);
													}
													MethodInvoker itemMethod = delegate()
													{
														if (message.Subject != null)
														{
															this.currentItemLinkLabel.Text = string.Concat(new object[]
															{
																"Processing item ",
																i,
																" of ",
																counter,
																": ",
																message.Subject,
																""
															});
														}
													};
													if (this.currentItemLinkLabel.InvokeRequired)
													{
														this.currentItemLinkLabel.Invoke(itemMethod);
													}
													else
													{
														itemMethod();
													}
												}
												catch
												{
												}
											}
										}
									}
									catch
									{
									}
								}
							}
						}
						else if (this.PstConversionType == "MBOX")
						{
							// MBOX wraps each whole folder in a try, so a failing lookup or writer
							// open skips only that folder instead of ending the run.
							foreach (clsFolderList folderItem in this.FolderList)
							{
								if (this.gCounter == 1)
								{
									break;
								}
								try
								{
									if (this.IsNodeChecked(folderItem.FullPath))
									{
										FolderInfo objFolder = this.pst.GetFolderById(folderItem.folderInfo.EntryId);
										string folderPath = this.gDestinationFolder + "\\IEC2141D49F545180BECFCFB812A1968B" + this.MakeSafeFolderName(objFolder.RetrieveFullPath());
										if (this.PstConversionType != "PST")
										{
											Directory.CreateDirectory(folderPath);
										}
										// A folder whose lowercased ContainerClass contains one of
										// the five words gets no writer and no export, although
										// its directory was already made above. Items inside mail
										// folders are filtered again by MessageClass below.
										if (!objFolder.ContainerClass.ToLower().Contains("appointment") && !objFolder.ContainerClass.ToLower().Contains("contact") && !objFolder.ContainerClass.ToLower().Contains("journal") && !objFolder.ContainerClass.ToLower().Contains("task") && !objFolder.ContainerClass.ToLower().Contains("stickynote"))
										{
											// Without the merge option, each folder gets its own
											// f1, named from DisplayName with ' : \ and | removed,
											// and closes it after its items.
											if (!this.generalOptionCheckBox.Checked)
											{
												string folderName = objFolder.DisplayName.Replace("'", "").Replace(":", "").Replace("\\", "").Replace("|", "");
												string mboxPath = folderPath + "\\IEC2141D49F545180BECFCFB812A1956B" + folderName + ".mbox";
												this.f1 = new StreamWriter(mboxPath);
											}
											try
											{
												MessageInfoCollection messageInfoCollection = objFolder.GetContents();
												MethodInvoker method = delegate()
												{
													this.progressBar.Maximum = messageInfoCollection.Count + 1;
													this.progressLabel.Text = "Exporing Current Folder: " + objFolder.RetrieveFullPath() + "";
												};
												if (this.progressLabel.InvokeRequired)
												{
													this.progressLabel.Invoke(method);
												}
												else
												{
													method();
												}
												if (messageInfoCollection.Count > 0)
												{
													int i = 0;
													int counter = messageInfoCollection.Count;
													foreach (MessageInfo messageInfo in messageInfoCollection)
													{
														if (this.gCounter == 1)
														{
															break;
														}
														if (this.SoftwareAs != "1999" && i > 30)
														{
															break;
														}
														try
														{
															MapiMessage message = this.pst.ExtractMessage(messageInfo);
															i++;
															if (!message.MessageClass.ToLower().Contains("appointment") && !message.MessageClass.ToLower().Contains("contact") && !message.MessageClass.ToLower().Contains("journal") && !message.MessageClass.ToLower().Contains("task") && !message.MessageClass.ToLower().Contains("stickynote"))
															{
																// Each message passes through one fixed temp .eml
																// file under tempPath. The file is overwritten for
																// each message and deleted after copying, so
																// messages are handled strictly one at a time.
																string tempEmlPath = this.tempPath + "\\IEC2141D49F545180BECFCFB812A19513.eml";
																message.Save(tempEmlPath, SaveOptions.DefaultEml);
																try
																{
																	if (File.Exists(tempEmlPath) && this.f1 != null)
																	{
																		// Each entry is a "From " line with DeliveryTime as
																		// text, a newline, the full EML text and another
																		// newline. The null check on f1 means nothing is
																		// written if no writer is open.
																		string fromLine = "From " + message.DeliveryTime.ToString();
																		string path = tempEmlPath;
																		StreamReader streamReader3 = new StreamReader(path);
																		string value3 = streamReader3.ReadToEnd();
																		streamReader3.Close();
																		this.f1.Write(fromLine);
																		this.f1.Write("\n");
																		this.f1.Write(value3);
																		this.f1.Write("\n");
																		File.Delete(path);
																	}
																}
																catch
																{
																}
															}
															MethodInvoker itemMethod = delegate()
															{
																if (message.Subject != null)
																{
																	this.currentItemLinkLabel.Text = string.Concat(new object[]
																	{
																		"Processing item ",
																		i,
																		" of ",
																		counter,
																		": ",
																		message.Subject,
																		""
																	});
																}
															};
															if (this.currentItemLinkLabel.InvokeRequired)
															{
																this.currentItemLinkLabel.Invoke(itemMethod);
															}
															else
															{
																itemMethod();
															}
														}
														catch
														{
														}
													}
												}
											}
											catch
											{
											}
											// The per-folder writer is closed only for folders
											// that passed the class check and only when the merge
											// option is off. The merged writer stays open for the
											// next folder.
											if (!this.generalOptionCheckBox.Checked)
											{
												this.f1.Close();
											}
										}
									}
								}
								catch
								{
								}
							}
						}
						else if (this.PstConversionType == "CSV")
						{
							// CSV writes only the .csv summary for each mail item. It is built as
							// in the MSG branch, but no .msg file is saved.
							foreach (clsFolderList folderItem in this.FolderList)
							{
								if (this.gCounter == 1)
								{
									break;
								}
								if (this.IsNodeChecked(folderItem.FullPath))
								{
									FolderInfo objFolder = this.pst.GetFolderById(folderItem.folderInfo.EntryId);
									string folderPath = this.gDestinationFolder + "\\IEC2141D49F545180BECFCFB812A19546" + this.MakeSafeFolderName(objFolder.RetrieveFullPath());
									Directory.CreateDirectory(folderPath);
									try
									{
										MessageInfoCollection messageInfoCollection = objFolder.GetContents();
										MethodInvoker method = delegate()
										{
											this.progressBar.Maximum = messageInfoCollection.Count + 1;
											this.progressLabel.Text = "Exporing Current Folder: " + objFolder.RetrieveFullPath() + "";
										};
										if (this.progressLabel.InvokeRequired)
										{
											this.progressLabel.Invoke(method);
										}
										else
										{
											method();
										}
										if (messageInfoCollection.Count > 0)
										{
											int i = 0;
											int counter = messageInfoCollection.Count;
											foreach (MessageInfo messageInfo in messageInfoCollection)
											{
												if (this.gCounter == 1)
												{
													break;
												}
												if (this.SoftwareAs != "1999" && i > 30)
												{
													break;
												}
												try
												{
													MapiMessage message = this.pst.ExtractMessage(messageInfo);
													i++;
													if (!message.MessageClass.ToLower().Contains("appointment") && !message.MessageClass.ToLower().Contains("contact") && !message.MessageClass.ToLower().Contains("journal") && !message.MessageClass.ToLower().Contains("task") && !message.MessageClass.ToLower().Contains("stickynote"))
													{
														string subject = message.Subject;
														if (string.IsNullOrEmpty(subject))
														{
															subject = "";
														}
														subject = subject.Replace("'", "");
														subject = subject.Replace(":", "");
														subject = subject.Replace("|", "");
														subject = subject.Replace("\"", "");
														subject = subject.Replace("\\", "");
														subject = subject.Replace("/", "");
														subject = subject.Replace("*", "");
														subject = subject.Replace("?", "");
														subject = subject.Replace("<", "");
														subject = subject.Replace(">", "");
														string bodyType = "";
														string body = "";
														if (message.BodyType == BodyContentType.Html)
														{
															bodyType = "html";
															body = message.BodyHtml;
														}
														else if (message.BodyType == BodyContentType.PlainText)
														{
															bodyType = "text";
															body = message.Body;
														}
														else
														{
															bodyType = "rtf";
															body = message.BodyRtf;
														}
														string attachments = "";
														if (message.Attachments.Count > 0)
														{
															foreach (MapiAttachment mapiAttachment in message.Attachments)
															{
																try
																{
																	// As in the MSG branch, each attachment lands in its
																	// own temp folder, and the .csv refers to it by
																	// path.
																	string attachmentPath = Path.Combine(Directory.CreateDirectory(Path.GetTempPath() + Path.GetRandomFileName()).FullName, Path.GetFileName(mapiAttachment.FileName));
																	this.ByteArrayToFile(attachmentPath, mapiAttachment.BinaryData);
																	attachments = attachments + attachmentPath + ";";
																}
																catch
																{
																}
															}
														}
														string senderText = message.SenderName;
														if (message.SenderEmailAddress != "" && message.SenderEmailAddress != null)
														{
															senderText = senderText + "<" + message.SenderEmailAddress + ">";
														}
														string to = "";
														string cc = "";
														string bcc = "";
														foreach (MapiRecipient mapiRecipient in message.Recipients)
														{
															if (mapiRecipient.RecipientType == MapiRecipientType.MAPI_TO)
															{
																to = string.Concat(new string[]
																{
																	to,
																	mapiRecipient.DisplayName,
																	"<",
																	mapiRecipient.EmailAddress,
																	">;"
																});
															}
															if (mapiRecipient.RecipientType == MapiRecipientType.MAPI_CC)
															{
																cc = string.Concat(new string[]
																{
																	cc,
																	mapiRecipient.DisplayName,
																	"<",
																	mapiRecipient.EmailAddress,
																	">;"
																});
															}
															if (mapiRecipient.RecipientType == MapiRecipientType.MAPI_BCC)
															{
																bcc = string.Concat(new string[]
																{
																	bcc,
																	mapiRecipient.DisplayName,
																	"<",
																	mapiRecipient.EmailAddress,
																	">;"
																});
															}
														}
														// The CSV file name uses this branch's own prefix,
														// the filtered subject and the item number, which
														// starts at 1.
														this.SaveInCSV(folderPath + "\\IEC2141D49F545180BECFCFB812A1950F" + subject + i.ToString() + ".csv", message.Headers.ToString(), body, bodyType, attachments, senderText, to, cc, bcc, message.DeliveryTime.ToString(), message.Subject);
													}
													MethodInvoker itemMethod = delegate()
													{
														if (message.Subject != null)
														{
															this.currentItemLinkLabel.Text = string.Concat(new object[]
															{
																"Processing item ",
																i,
																" of ",
																counter,
																": ",
																message.Subject,
																""
															});
														}
													};
													if (this.currentItemLinkLabel.InvokeRequired)
													{
														this.currentItemLinkLabel.Invoke(itemMethod);
													}
													else
													{
														itemMethod();
													}
												}
												catch
												{
												}
											}
										}
									}
									catch
									{
									}
								}
							}
						}
						else if (this.PstConversionType == "HTML")
						{
							// HTML saves each mail item as one .html file with DefaultHtml
							// options. Other item classes are counted but not saved.
							foreach (clsFolderList folderItem in this.FolderList)
							{
								if (this.gCounter == 1)
								{
									break;
								}
								if (this.IsNodeChecked(folderItem.FullPath))
								{
									FolderInfo objFolder = this.pst.GetFolderById(folderItem.folderInfo.EntryId);
									string folderPath = this.gDestinationFolder + "\\IEC2141D49F545180BECFCFB812A198F9" + this.MakeSafeFolderName(objFolder.RetrieveFullPath());
									Directory.CreateDirectory(folderPath);
									try
									{
										MessageInfoCollection messageInfoCollection = objFolder.GetContents();
										MethodInvoker method = delegate()
										{
											this.progressBar.Maximum = messageInfoCollection.Count + 1;
											this.progressLabel.Text = "Exporing Current Folder: " + objFolder.RetrieveFullPath() + "";
										};
										if (this.progressLabel.InvokeRequired)
										{
											this.progressLabel.Invoke(method);
										}
										else
										{
											method();
										}
										if (messageInfoCollection.Count > 0)
										{
											int i = 0;
											int counter = messageInfoCollection.Count;
											foreach (MessageInfo messageInfo in messageInfoCollection)
											{
												if (this.gCounter == 1)
												{
													break;
												}
												if (this.SoftwareAs != "1999" && i > 30)
												{
													break;
												}
												try
												{
													MapiMessage message = this.pst.ExtractMessage(messageInfo);
													i++;
													if (!message.MessageClass.ToLower().Contains("appointment") && !message.MessageClass.ToLower().Contains("contact") && !message.MessageClass.ToLower().Contains("journal") && !message.MessageClass.ToLower().Contains("task") && !message.MessageClass.ToLower().Contains("stickynote"))
													{
														string subject = message.Subject;
														if (string.IsNullOrEmpty(subject))
														{
															subject = "";
														}
														subject = subject.Replace("'", "");
														subject = subject.Replace(":", "");
														subject = subject.Replace("|", "");
														subject = subject.Replace("\"", "");
														subject = subject.Replace("\\", "");
														subject = subject.Replace("/", "");
														subject = subject.Replace("*", "");
														subject = subject.Replace("?", "");
														subject = subject.Replace("<", "");
														subject = subject.Replace(">", "");
														message.Save(folderPath + "\\IEC2141D49F545180BECFCFB812A191F0" + subject + i.ToString() + ".html", SaveOptions.DefaultHtml);
													}
													MethodInvoker itemMethod = delegate()
													{
														if (message.Subject != null)
														{
															this.currentItemLinkLabel.Text = string.Concat(new object[]
															{
																"Processing item ",
																i,
																" of ",
																counter,
																": ",
																message.Subject,
																""
															});
														}
													};
													if (this.currentItemLinkLabel.InvokeRequired)
													{
														this.currentItemLinkLabel.Invoke(itemMethod);
													}
													else
													{
														itemMethod();
													}
												}
												catch
												{
												}
											}
										}
									}
									catch
									{
									}
								}
							}
						}
						// The merged MBOX writer opened before the loops is closed only after
						// every folder has been appended.
						if (this.generalOptionCheckBox.Checked && this.PstConversionType == "MBOX")
						{
							this.f1.Close();
						}
					}
					finally
					{
						// Disposing here releases the source even when a branch threw; the
						// exception then still reaches the outer catch.
						if (personalStorage != null)
						{
							personalStorage.Dispose();
						}
					}
					// Resetting the UI runs on the UI thread. ResetControls also closes the shared
					// writers under the same conditions that opened them.
					if (this.convertButton.InvokeRequired)
					{
						this.convertButton.Invoke(new MethodInvoker(this.ResetControls));
					}
					else
					{
						this.ResetControls();
					}
					// ReleaseStore runs after ResetControls returns. When ResetControls goes
					// through Invoke, that means after its message box has been dismissed.
					this.ReleaseStore();
				}
				catch (Exception ex)
				{
					// A run that fails outside the per-item steps, such as a destination folder
					// that can't be made, releases the target store, says why and restores the
					// controls.
					this.ReleaseStore();
					// Invoke is called here without checking InvokeRequired. The error message and
					// then the reset run on the UI thread, in that order.
					this.convertButton.Invoke(new MethodInvoker(delegate()
					{
						MessageBox.Show(ex.Message, pd.pd_title);
						this.ResetControls();
					}));
				}
			}
		}

		/// <summary>
		/// The UI-thread end of a run: closes the shared writer, restores the controls and says so.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ResetControls()
		{
			// A throw while closing in the first check skips the second check. Either way, the
			// control reset below still runs.
			try
			{
				if (this.formatRadioButton2.Checked && this.format2OptionCheckBox.Checked)
				{
					this.reportWriter.Close();
				}
				try
				{
					if (this.formatRadioButton3.Checked && this.format3OptionCheckBox.Checked)
					{
						this.reportWriter.Close();
					}
				}
				catch
				{
				}
			}
			catch
			{
			}
			// The folder tree is re-enabled here, although LoadData's direct setup path does not
			// disable it.
			this.convertButton.Enabled = true;
			this.browseButton.Enabled = true;
			this.folderTreeView.Enabled = true;
			this.progressBar.Value = 0;
			this.progressLabel.Text = "";
			this.loadingPanel.Visible = false;
			this.loadingCircle.Active = false;
			this.currentItemLinkLabel.Text = "Waiting for you to Start!!!";
			// The box is modal. When this runs through Invoke from LoadData, the worker thread
			// waits until the box is dismissed.
			MessageBox.Show("Waiting for you to Start!!!", pd.pd_title);
		}
	}
}

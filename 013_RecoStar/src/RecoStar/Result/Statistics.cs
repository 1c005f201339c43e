/*
 * Accumulates recognition statistics over many processed documents: counts of documents, text-line
 * areas, lines, characters, barcode areas and barcodes, pixel counters, search objects and check
 * boxes, each split into ok and not ok, plus CPU time totals with minimum, mean and maximum per
 * document. Results enter through the Add overloads, which go from a result file or tag work item
 * down to a batch and then to one DocumentParser per document. Each document is walked area by
 * area by Stat_Areas, which hands each area to a helper for its type, and is then timed by
 * Stat_Time. A flag set while characters are counted decides whether the document itself is ok, so
 * the area pass has to finish before that decision. The constructor and Clear reset every counter
 * through Norm_Counter.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.ComponentModel;
using RecoStar.Result.Parser;

namespace RecoStar.Result
{
	/// <summary>
	/// Stellt die Batch-Statistik bereit und stellt das Ergebnis 
	/// in der BatchProperty dar.
	/// </summary>
	public class Statistics
	{
		#region counter attributes
		/// <summary>
		/// Document totals; each Add(DocumentParser) call raises the total and exactly one of ok or
		/// not ok, so ok plus not ok equals the total.
		/// </summary>
		private int  m_DocumentCount;
		private int  m_DocumentOkCount;
		private int  m_DocumentNotOkCount;

		/// <summary>
		/// Text-line area counters; an area is counted here either by Stat_Areas when its Info is
		/// nonzero (as not ok) or by Stat_TextLinesArea when it holds at least one line.
		/// </summary>
		private int  m_ReadLineAreaCount;
		private int  m_ReadLineAreaOkCount;
		private int  m_ReadLineAreaNotOkCount;

		/// <summary>
		/// Line counters, fed only by Stat_TextLinesArea; a line is ok when none of its non-space
		/// characters is a reject and its own Info is zero.
		/// </summary>
		private int  m_LineCount;
		private int  m_LineOkCount;
		private int  m_LineNotOkCount;		
		
		/// <summary>
		/// Character counters, fed by Stat_Chars; space characters are never counted.
		/// </summary>
		private int  m_CharCount;
		private int  m_CharOkCount;
		private int  m_CharNotOkCount;

		/// <summary>
		/// Barcode area counters; an area is ok only if every barcode in it has non-empty text.
		/// </summary>
		private int  m_BarcodeAreaCount;
		private int  m_BarcodeAreaOkCount;
		private int  m_BarcodeAreaNotOkCount;

		/// <summary>
		/// Counters for the single barcodes inside barcode areas, summed over all areas that hold
		/// at least one barcode.
		/// </summary>
		private int  m_BarcodeLineCount;
		private int  m_BarcodeLineOkCount;
		private int  m_BarcodeLineNotOkCount;

		/// <summary>
		/// Totals of single pixel counters, ok meaning IsInRange; a pixel counter area with nonzero
		/// Info adds one to the total and to not ok in Stat_Areas.
		/// </summary>
		private int  m_PixelCountCount;
		private int  m_PixelCountOkCount;
		private int  m_PixelCountNotOkCount;

		/// <summary>
		/// Search object counters; every object found is counted as ok, so not ok grows only from
		/// search object areas with nonzero Info.
		/// </summary>
		private int  m_SearchObjectCount;
		private int  m_SearchObjectOkCount;
		private int  m_SearchObjectNotOkCount;

		/// <summary>
		/// Check box counters, raised by one for each check box area.
		/// </summary>
		private int  m_CheckBoxCount;
		private int m_CheckBoxOkCount;
		private int m_CheckBoxNotOkCount;
		#endregion

		#region time attributes
		/// <summary>
		/// Unsigned 64-bit sums of the int per-document times; each mean is its sum divided by the
		/// document count.
		/// </summary>
		private UInt64  m_CpuTimeAll;
		private UInt64  m_CpuTimeIpp;
		private UInt64  m_CpuTimeRecognition;
		/// <summary>
		/// Min fields start at int.MaxValue and max fields at 0 in Norm_Counter, so the first
		/// document's time replaces both; the means are recomputed after every document.
		/// </summary>
		private int  m_MinCpuTimeAll;
		private int  m_MeanCpuTimeAll;
		private int  m_MaxCpuTimeAll;
		private int  m_MinCpuTimeIpp;
		private int  m_MeanCpuTimeIpp;
		private int  m_MaxCpuTimeIpp;
		private int  m_MinCpuTimeRecognition;
		private int  m_MeanCpuTimeRecognition;
		private int  m_MaxCpuTimeRecognition;
		#endregion

		#region charreject attributes
		/// <summary>
		/// m_HasCharReject is set by Stat_Chars when any character is a reject and cleared at the
		/// start of each document, so it speaks for the current document only; m_CharRejects_Area
		/// sums rejects of the text-line area in progress and is zeroed by Stat_TextLinesArea at
		/// each area start.
		/// </summary>
		private bool   m_HasCharReject;      
		private int    m_CharRejects_Area;
		#endregion



		/// <summary>
		/// Norm_Counter sets the min sentinels; without it the min fields would start at 0 and
		/// never drop.
		/// </summary>
		public Statistics()
		{
			// init attributes
			Norm_Counter();
		}

		#region functions


		/// <summary>
		/// Fügt Ergebnisdaten zur Gesamtstatistik hinzu.
		/// </summary>
		/// <param name="fileName">name of resultfile which will be loaded and added.</param>
		/// <returns>false if something went wrong</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool Add(string fileName)
		{
			// Declared outside the try so the finally block can release whatever was created, also
			// after the early return when Open fails.
			RecoStar.Result.Parser.DocumentParser Document = null;
			ResultFileReader loader = null;
			try
			{
				loader = new ResultFileReader();
				if (!loader.Open(fileName))
				{
					return false;
				}

				// A single result is parsed directly as one document; otherwise each result is
				// read and passed as a tag work item, which Add(PTagWorkItem) loads as a batch.
				// With a count of 0 nothing is added and true is still returned.
				int count =  loader.GetResultCount();
				if (count == 1)
				{
					Document = DocumentParser.LoadFromTagWorkItem(loader.Read());
					Add(Document);
				}
				else
				{
					// The loop runs count times, 1 to count inclusive; i itself is not used, only
					// one Read call is made per pass.
					for(int i=1; i <= count; i++)
					{
						Add(loader.Read());
					}
				}
			
				// The return values of the inner Add calls are not checked; true means the file
				// opened and every result was handed on without an exception.
				return true;
			}
			finally
			{
				// Only the single-result path sets Document; batches built in the loop are
				// disposed inside Add(PTagWorkItem).
				if (Document != null)
				{
					Document.Dispose();
					Document = null;
				}

				if (loader != null)
				{
					// The loader is closed before it is disposed.
					loader.Close();
					loader.Dispose();
				}
			}
		}


		/// <summary>
		/// Fügt Ergebnisdaten zur Gesamtstatistik hinzu.
		/// </summary>
		/// <param name="tagWorkItem">TagWorkItem des Dokumentes</param>
		/// <returns>false if something went wrong</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool Add(RecoStar.PTagWorkItem tagWorkItem)
		{
			RecoStar.Result.Parser.Batch batch = null;
			try
			{
				// The batch is disposed in the finally block whether or not Add(batch) throws, and
				// its result is passed back unchanged.
				batch = Parser.Batch.LoadFromTagWorkItem(tagWorkItem);
				return Add(batch);
			}
			finally
			{
				if (batch != null)
				{
					batch.Dispose();
				}
			}
		}
		/// <summary>
		/// Fügt Batchdaten zur Gesamtstatistik hinzu.
		/// </summary>
		/// <param name="batch">Batch des Dokumentes</param>
		/// <returns>true if batch is null, otherwise false</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool Add(RecoStar.Result.Parser.Batch batch)
		{
			if (null == batch) {return true;}

			int i;
			for (i = 0; i < batch.Count; i ++)
			{
				// The reject flag is cleared before each entry of the batch is added.
				m_HasCharReject = false;
				Add(batch[i]);
			}

			return false;
		}

		/// <summary>
		/// Adds Informationen about a Document to the Global Batch statistic.
		/// </summary>
		/// <param name="documentParser">Batchdata of the Document</param>
		/// <returns>always false</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool Add(RecoStar.Result.Parser.DocumentParser documentParser)
		{
			// Must be cleared before Stat_Areas, because Stat_Chars only ever sets it; a reject
			// left from an earlier document would otherwise make this one not ok.
			m_HasCharReject = false;
			
			// IDocument zählen
			m_DocumentCount = m_DocumentCount + 1;

			//Areas zählen
			Stat_Areas(documentParser);

			//Stat OK-Werte des gesamten Dokuments
			if((int)documentParser.Info == 0 && (!m_HasCharReject))
			{
				// Ok needs document Info 0 and no rejected character anywhere; a document with
				// Info 0 but one rejected character in any line counts as not ok.
				m_DocumentOkCount = m_DocumentOkCount + 1;
			}
			else
			{
				m_DocumentNotOkCount = m_DocumentNotOkCount + 1;
			}

			//Stat Timing 
			Stat_Time(documentParser);

			// The count was raised above, so it is at least 1 here. Means are integer divisions,
			// for example IPP times 40, 50 and 71 give a total of 161 and a mean of 161 / 3 = 53.
			UInt64 count = (UInt64)m_DocumentCount;

			m_MeanCpuTimeIpp = (Int32)(m_CpuTimeIpp/count);
			m_MeanCpuTimeRecognition = (Int32)(m_CpuTimeRecognition/count);
			m_MeanCpuTimeAll = (Int32)(m_CpuTimeAll/count);

			return false;
	
		}


		/// <summary>
		///  Deletes all Information
		/// </summary>
		public void Clear()
		{
			Norm_Counter();
		}
		#endregion
		#region Eigenschaneder

		#region Document
		/// <summary>
		/// Number of Documents
		/// </summary>
		[Description("number of Documents in Batch"), Category("Document")]
		public int DocumentCount
		{
			get{  return m_DocumentCount; }
		}
		/// <summary>
		/// number of Ok Documents (translate from IIFALSE)
		/// </summary>
		[Description("number of Ok Documents in Batch"), Category("Document")]
		public int DocumentOkCount
		{
			get{  return m_DocumentOkCount; }
		}
		/// <summary>
		/// number of not Ok Documents (translate from IIFALSE)
		/// </summary>
		[Description("number of not Ok Documents in Batch"), Category("Document")]
		public int DocumentNotOkCount
		{
			get{  return m_DocumentNotOkCount; }
		}
		#endregion

		#region Areas
		/// <summary>
		/// ReadLine-Areas
		/// </summary>
		public int ReadLineAreaCount
		{
			get{  return m_ReadLineAreaCount; }
		}
		///<summary>
		///  Ok-Areas
		///</summary>
		public int ReadLineAreaOkCount
		{
			get{  return m_ReadLineAreaOkCount; }
		}
		/// <summary>
		/// NotOk-Areas
		/// </summary>
		public int ReadLineAreaNotOkCount
		{
			get{  return m_ReadLineAreaNotOkCount; }
		}
		#endregion

		#region Lines
		public int LineCount
		{
			get{  return m_LineCount; }
		}
		public int LineOkCount
		{
			get{  return m_LineOkCount; }
		}
		public int LineNotOkCount
		{
			get{  return m_LineNotOkCount; }
		}
		#endregion

		#region Chars
		public int CharCount
		{
			get{  return m_CharCount; }
		}
		public int CharOkCount
		{
			get{  return m_CharOkCount; }
		}
		public int CharNotOkCount
		{
			get{  return m_CharNotOkCount; }
		}
		#endregion

		#region BarcodeAreas
		public int BarcodeAreaCount
		{
			get{  return m_BarcodeAreaCount; }
		}
		public int BarcodeAreaOkCount
		{
			get{  return m_BarcodeAreaOkCount; }
		}
		public int BarcodeAreaNotOkCount
		{
			get{  return m_BarcodeAreaNotOkCount; }
		}
		#endregion

		#region BarcodeLines
		public int BarcodeLineCount
		{
			get{  return m_BarcodeLineCount; }
		}
		public int BarcodeLineOkCount
		{
			get{  return m_BarcodeLineOkCount; }
		}
		public int BarcodeLineNotOkCount
		{
			get{  return m_BarcodeLineNotOkCount; }
		}
		#endregion

		#region PixelCounter
		public int PixelCountCount
		{
			get{  return m_PixelCountCount; }
		}
		public int PixelCountOkCount
		{
			get{  return m_PixelCountOkCount; }
		}
		public int PixelCountNotOkCount
		{
			get{  return m_PixelCountNotOkCount; }
		}
		#endregion

		#region SearchObject
		public int SearchObjectCount
		{
			get{  return m_SearchObjectCount; }
		}
		public int SearchObjectOkCount
		{
			get{  return m_SearchObjectOkCount; }
		}
		public int SearchObjectNotOkCount
		{
			get{  return m_SearchObjectNotOkCount; }
		}
		#endregion

		#region CheckBoxes
		public int CheckBoxCount
		{
			get{  return m_CheckBoxCount; }
		}
		public int CheckBoxOkCount
		{
			get{  return m_CheckBoxOkCount; }
		}
		public int CheckBoxNotOkCount
		{
			get{  return m_CheckBoxNotOkCount; }
		}
		#endregion
		#region Time

		#region CPU-Time
	
		//CpuTimeAll
		public long CpuTimeAll
		{
			// The 64-bit unsigned totals are handed out as long by a plain cast.
			get{  return (long)m_CpuTimeAll; }
		}
		//CpuTimeIpp
		public long CpuTimeIpp
		{
			get{  return (long)m_CpuTimeIpp; }
		}
		//CpuTimeRecognition
		public long CpuTimeRecognition
		{
			get{  return (long)m_CpuTimeRecognition; }
		}

		#endregion

		#region CPu time Ipp
		public long MinCpuTimeIpp
		{
			get{  
				// With no documents the min field still holds the int.MaxValue sentinel, so 0 is
				// returned; the mean and max getters need no such check since those fields start
				// at 0.
				if(m_DocumentCount  != 0)
					return m_MinCpuTimeIpp; 
				else
					return 0;
			}
		}
		public long MeanCpuTimeIpp
		{
			get{  return  m_MeanCpuTimeIpp; }
		}
		public long MaxCpuTimeIpp
		{
			get{  return  m_MaxCpuTimeIpp; }
		}
		#endregion

		#region CPU Time Recognition
		public long MinCpuTimeRecognition
		{
			get{   
				if(m_DocumentCount  != 0)
					return m_MinCpuTimeRecognition; 
				else
					return 0;			}
		}
		public long MeanCpuTimeRecognition
		{
			get{  return  m_MeanCpuTimeRecognition; }
		}
		public long MaxCpuTimeRecognition
		{
			get{  return  m_MaxCpuTimeRecognition; }
		}
		#endregion
	
		#region CPu time All
		public long MinCpuTimeAll
		{
			get{  				
				if(m_DocumentCount  != 0)
					return m_MinCpuTimeAll; 
				else
					return 0;			}
		}
		public long MeanCpuTimeAll
		{
			get{  return  m_MeanCpuTimeAll; }
		}
		public long MaxCpuTimeAll
		{
			get{  return  m_MaxCpuTimeAll; }
		}

		#endregion

		#endregion
		#endregion
		#region Private-Stat-Funktionen

		#region Stat_Areas
		/// <summary>
		/// Statistic for all Areas.
		/// </summary>
		/// <param name="BdPar"></param>
		private void  Stat_Areas(RecoStar.Result.Parser.DocumentParser BdPar)
		{
			RecoStar.Result.Parser.IReadAreaCollection AreaCollection = BdPar.ReadAreas;
			System.Collections.IEnumerator AreaEnumerator = null;

			try
			{
				AreaEnumerator = AreaCollection.GetEnumerator();
				// Reset puts the enumerator before the first area; MoveNext then steps to each
				// area in turn.
				AreaEnumerator.Reset();
				RecoStar.Result.Parser.ReadAreaParser AreaPar = null;
				while(AreaEnumerator.MoveNext())
				{
					AreaPar = (ReadAreaParser)AreaEnumerator.Current;
			
					// Each known area type either counts a failed area directly or hands the area
					// to its Stat_ helper.
					switch(AreaPar.Type)
					{
						case RecoStar.Result.Parser.ReadAreaParser.EReadAreaType.TextLine:
						{
							// An area with nonzero Info is counted once as not ok and its contents
							// are not examined; continue here moves to the next area of the while
							// loop, not just out of the switch.
							if( (int)AreaPar.Info != 0)
							{
								//Nicht verarbeitetes ReadLineArea zählen und OK-Flag
								m_ReadLineAreaCount = m_ReadLineAreaCount + 1;
								m_ReadLineAreaNotOkCount = m_ReadLineAreaNotOkCount + 1;
								continue;
							}

							Stat_TextLinesArea(AreaPar);
						}
							break;

						case RecoStar.Result.Parser.ReadAreaParser.EReadAreaType.BarCode:
						{
							if( (int)AreaPar.Info != 0)
							{
								//Nicht verarbeitetes Barcode zählen und OK-Flag
								m_BarcodeAreaCount = m_BarcodeAreaCount + 1;
								m_BarcodeAreaNotOkCount = m_BarcodeAreaNotOkCount + 1;
								continue;
							}

							Stat_BarcodeArea(AreaPar);
						}
							break;

						case RecoStar.Result.Parser.ReadAreaParser.EReadAreaType.SearchObject:
						{
							if( (int)AreaPar.Info != 0)
							{
								//Nicht verarbeitetes SearchObjectArea zählen und OK-Flag
								m_SearchObjectCount = m_SearchObjectCount + 1;
								m_SearchObjectNotOkCount = m_SearchObjectNotOkCount + 1;
								continue;
							}
				
							Stat_SearchObjectArea(AreaPar);
						}
							break;

						case RecoStar.Result.Parser.ReadAreaParser.EReadAreaType.PixelCounter:
						{
							if( (int)AreaPar.Info != 0)
							{
								//Nicht verarbeitetes PixelCountArea zählen und OK-Flag
								m_PixelCountCount = m_PixelCountCount + 1;
								m_PixelCountNotOkCount = m_PixelCountNotOkCount + 1;
								continue;
							}

							Stat_PixelCountArea(AreaPar);
						}
							break;

						case RecoStar.Result.Parser.ReadAreaParser.EReadAreaType.CheckBox:
						{
							if( (int)AreaPar.Info != 0)
							{
								//Nicht verarbeitetes CheckBoxArea zählen und OK-Flag
								m_CheckBoxCount = m_CheckBoxCount + 1;
								m_CheckBoxNotOkCount = m_CheckBoxNotOkCount + 1;
								continue;
							}

							Stat_CheckBoxArea(AreaPar);
						}
							break;
						// Area types not listed are skipped and change no counter.
						default:
						{
							continue;
						}
					}
				}
			}
			finally
			{
				if (AreaEnumerator != null)
				{
					// GetEnumerator is typed as IEnumerator, so disposal is done only when the
					// object also implements IDisposable.
					System.IDisposable Disposable = AreaEnumerator as System.IDisposable;
					if (Disposable != null)
					{
						Disposable.Dispose();
					}
				}
			}
		}
		#endregion	

		#region Stat_Chars
		/// <summary>
		/// Statistices of all Chars of one Word
		/// </summary>
		/// <param name="TextLinesParser"></param>
		/// <returns></returns>
		[return: MarshalAs(UnmanagedType.U1)]
		private bool  Stat_Chars(RecoStar.Result.Parser.TextLineParser TextLinesParser)
		{
			RecoStar.Result.Parser.ResultEnumerator WordEnumerator,CharEnumerator;

			// Per-line counters, added to the totals only after every word of the line has been
			// walked.
			int CharCounter,CharOkCounter,CharNotOkCounter;
			CharNotOkCounter = 0;
			CharOkCounter = 0;
			CharCounter = 0;

			RecoStar.Result.Parser.WordParser WortPar;
			RecoStar.Result.Parser.CharacterParser CharPar;

			System.Collections.ICollection WordCollection = TextLinesParser.Words;
			WordEnumerator = null;
			try
			{
				WordEnumerator = (RecoStar.Result.Parser.ResultEnumerator)WordCollection.GetEnumerator();
				WordEnumerator.Reset();

				WortPar = null;
				CharPar = null;
				while(WordEnumerator.MoveNext())
				{
					WortPar = (RecoStar.Result.Parser.WordParser)WordEnumerator.Current;
					CharEnumerator = null;
					try
					{
						CharEnumerator = (RecoStar.Result.Parser.ResultEnumerator)WortPar.Characters.GetEnumerator();
						CharEnumerator.Reset();

						while(CharEnumerator.MoveNext())
						{
							CharPar = (RecoStar.Result.Parser.CharacterParser)CharEnumerator.Current;


							// Spaces are skipped entirely: a line "AB C" with B rejected gives 3
							// characters, 2 ok and 1 not ok.
							if(CharPar.UnicodeChar == ' ')
								continue;


							CharCounter = CharCounter + 1;

							if(CharPar.IsReject)
							{
								// Setting this flag makes the whole current document not ok in
								// Add(DocumentParser).
								m_HasCharReject = true;
								CharNotOkCounter = CharNotOkCounter + 1;
							}
							else
							{
								CharOkCounter = CharOkCounter + 1;
							}
						}
					}
					finally
					{
						if (CharEnumerator != null)
						{
							CharEnumerator.Dispose();
						}
					}
				}
			}
			finally
			{
				if (WordEnumerator != null)
				{
					WordEnumerator.Dispose();
				}
			}


			m_CharCount     += CharCounter;     
			m_CharOkCount   += CharOkCounter;   
			m_CharNotOkCount += CharNotOkCounter;
			
			// Adds to the area-wide reject sum that Stat_TextLinesArea checks after all its lines
			// are done.
			m_CharRejects_Area += CharNotOkCounter;

			// True when the line has no rejected character, which includes a line with no
			// characters or only spaces.
			return (CharNotOkCounter == 0);

		}
		#endregion

		#region Stat_BarcodeArea
		/// <summary>
		/// Statistic for one BarcodeArea
		/// </summary>
		/// <param name="AreaParser"></param>
		private void  Stat_BarcodeArea(RecoStar.Result.Parser.ReadAreaParser  AreaParser)
		{
			RecoStar.Result.Parser.ResultEnumerator BarcodeLineEnumerator;
			int BarcodeLineOkCounter,BarcodeLineNotOkCounter ;

			int CountBarcodeLines = 0;
			BarcodeLineNotOkCounter = 0;
			BarcodeLineOkCounter = 0;
			
			RecoStar.Result.Parser.BarCodeParser BarcodeLinePar;
			
			System.Collections.ICollection BarcodeLineCollection = AreaParser.BarCodes;
			BarcodeLineEnumerator = null;
			try
			{
				BarcodeLineEnumerator = (RecoStar.Result.Parser.ResultEnumerator)BarcodeLineCollection.GetEnumerator();
				BarcodeLineEnumerator.Reset();
				
				// The total comes from the collection's Count, while ok and not ok come from the
				// enumeration.
				CountBarcodeLines =  BarcodeLineCollection.Count;
				
				BarcodeLinePar     = null;
				while(BarcodeLineEnumerator.MoveNext())
				{
					BarcodeLinePar = (RecoStar.Result.Parser.BarCodeParser)BarcodeLineEnumerator.Current;
					
					// A barcode with any text is ok; one with empty text is not ok.
					if(BarcodeLinePar.Text.Length != 0)
					{
						BarcodeLineOkCounter = BarcodeLineOkCounter +1;
					}
					else
					{
						BarcodeLineNotOkCounter = BarcodeLineNotOkCounter + 1;
					}
				}
			}
			finally
			{
				if (BarcodeLineEnumerator != null)
				{
					BarcodeLineEnumerator.Dispose();
				}
			}
			
			//ok -> Documentcounter++
			if(CountBarcodeLines > 0)
			{
				// Only areas with at least one barcode are counted; an empty area changes no
				// counter. For 3 barcodes with one empty text the area is not ok and the barcode
				// counts grow by 3 total, 2 ok and 1 not ok.
				m_BarcodeAreaCount = m_BarcodeAreaCount + 1;
				
				if(BarcodeLineNotOkCounter == 0)
				{
					m_BarcodeAreaOkCount = m_BarcodeAreaOkCount + 1;
				} 
				else
				{
					m_BarcodeAreaNotOkCount = m_BarcodeAreaNotOkCount + 1;
				}
				
				
				m_BarcodeLineCount      = m_BarcodeLineCount + CountBarcodeLines;
				m_BarcodeLineOkCount    = m_BarcodeLineOkCount + BarcodeLineOkCounter;
				m_BarcodeLineNotOkCount = m_BarcodeLineNotOkCount + BarcodeLineNotOkCounter;   
			}
		}
		#endregion

		#region Stat_CheckBoxArea
		/// <summary>
		/// Statistic for one CheckBoxArea
		/// </summary>
		/// <param name="AreaParser"></param>
		private void  Stat_CheckBoxArea(RecoStar.Result.Parser.ReadAreaParser AreaParser)
		{
			RecoStar.Result.Parser.ResultEnumerator CheckBoxLineEnumerator,CheckBoxCharEnumerator;
			bool LineNotOk_Flag = false;

			RecoStar.Result.Parser.TextLineParser CheckBoxLinePar;
			RecoStar.Result.Parser.CharacterParser CheckBoxCharPar;
			System.Collections.ICollection CheckBoxLineCollection = AreaParser.TextLines;
			CheckBoxLineEnumerator = null;
			try
			{
				CheckBoxLineEnumerator = (RecoStar.Result.Parser.ResultEnumerator)(CheckBoxLineCollection.GetEnumerator());
				CheckBoxLineEnumerator.Reset();

				CheckBoxLinePar     = null;
				CheckBoxCharPar     = null;
				while(CheckBoxLineEnumerator.MoveNext())
				{
					CheckBoxLinePar = (RecoStar.Result.Parser.TextLineParser)CheckBoxLineEnumerator.Current;
					// A line with nonzero Info ends the walk of the whole area, and the area is
					// not ok.
					if((int)CheckBoxLinePar.Info != 0)
					{
						LineNotOk_Flag = true;
						break;
					}

					CheckBoxCharEnumerator = null;
					try
					{
						CheckBoxCharEnumerator = (RecoStar.Result.Parser.ResultEnumerator)CheckBoxLinePar.Characters.GetEnumerator();
						CheckBoxCharEnumerator.Reset();
						
						while(CheckBoxCharEnumerator.MoveNext())
						{
							CheckBoxCharPar = (RecoStar.Result.Parser.CharacterParser)CheckBoxCharEnumerator.Current;

							// A rejected character ends only the walk of this line's characters;
							// the outer loop goes on with the next line, but the flag already
							// fixes the result.
							if(CheckBoxCharPar.IsReject)
							{
								LineNotOk_Flag = true;
								break;
							}
						}
					}
					finally
					{
						if (CheckBoxCharEnumerator != null)
						{
							CheckBoxCharEnumerator.Dispose();
						}
					}
				}
			}
			finally
			{
				if (CheckBoxLineEnumerator != null)
				{
					CheckBoxLineEnumerator.Dispose();
				}
			}

			// One check box area is counted per call, also when it has no lines, in which case it
			// counts as ok.
			m_CheckBoxCount = m_CheckBoxCount + 1;
			if(LineNotOk_Flag)
			{
				m_CheckBoxNotOkCount = m_CheckBoxNotOkCount + 1;
			}
			else
			{
				m_CheckBoxOkCount = m_CheckBoxOkCount + 1;
			}
		}
		#endregion

		#region Stat_PixelCountArea
		/// <summary>
		/// Statistic for one PixelCountArea
		/// </summary>
		/// <param name="AreaParser"></param>
		private void  Stat_PixelCountArea(RecoStar.Result.Parser.ReadAreaParser AreaParser)
		{
			RecoStar.Result.Parser.ResultEnumerator PixelCounterLineEnumerator;
			int PixelCountCounter,PixelCountOkCounter,PixelCountNotOkCounter ;
			PixelCountCounter = 0;
			PixelCountNotOkCounter = 0;
			PixelCountOkCounter = 0;

			RecoStar.Result.Parser.PixelCounterParser PixelCountLinePar;

			System.Collections.ICollection PixelCountLineCollection = AreaParser.PixelCounters;
			PixelCounterLineEnumerator = null;
			try
			{
				PixelCounterLineEnumerator = (RecoStar.Result.Parser.ResultEnumerator)PixelCountLineCollection.GetEnumerator();
				PixelCounterLineEnumerator.Reset();


				PixelCountLinePar     = null;
				while(PixelCounterLineEnumerator.MoveNext())
				{
					// Each pixel counter is counted before its range is checked, so total equals
					// ok plus not ok for the area.
					PixelCountCounter = PixelCountCounter + 1;
					
					PixelCountLinePar = (RecoStar.Result.Parser.PixelCounterParser)PixelCounterLineEnumerator.Current;
					
					// In range counts as ok, out of range as not ok.
					if(PixelCountLinePar.IsInRange)
					{
						PixelCountOkCounter = PixelCountOkCounter +1;
					}
					else
					{
						PixelCountNotOkCounter = PixelCountNotOkCounter +1;
					}
				}
			}
			finally
			{
				if (PixelCounterLineEnumerator != null)
				{
					PixelCounterLineEnumerator.Dispose();
				}
			}


			//ok -> Documentcounter

			if(PixelCountCounter > 0)
			{
				// An area without pixel counters changes nothing; unlike barcode and text-line
				// areas, no per-area count is kept for a processed pixel counter area.
				m_PixelCountCount = m_PixelCountCount + PixelCountCounter;
				m_PixelCountOkCount = m_PixelCountOkCount + PixelCountOkCounter;
				m_PixelCountNotOkCount = m_PixelCountNotOkCount + PixelCountNotOkCounter;   
			}            
		}
		#endregion

		#region Stat_SearchObjectArea
		/// <summary>
		/// Statistic for one SearchObjectArea
		/// </summary>
		/// <param name="AreaParser"></param>
		private void  Stat_SearchObjectArea(RecoStar.Result.Parser.ReadAreaParser  AreaParser)
		{
			RecoStar.Result.Parser.ResultEnumerator SearchObjectLineEnumerator;
			int SearchObjectCounter,SearchObjectOkCounter ;
			SearchObjectCounter = 0;
			SearchObjectOkCounter = 0;

			System.Collections.ICollection SearchObjectLineCollection = AreaParser.SearchObjects;
			SearchObjectLineEnumerator = null;
			try
			{
				SearchObjectLineEnumerator = (RecoStar.Result.Parser.ResultEnumerator)SearchObjectLineCollection.GetEnumerator();
				SearchObjectLineEnumerator.Reset();
				while(SearchObjectLineEnumerator.MoveNext())
				{
					// Every search object walked is counted both in the total and as ok.
					SearchObjectCounter = SearchObjectCounter + 1;
					SearchObjectOkCounter = SearchObjectOkCounter + 1;
				}
			}
			finally
			{
				if (SearchObjectLineEnumerator != null)
				{
					SearchObjectLineEnumerator.Dispose();
				}
			}
	
			//ok -> Documentcounter

			if(SearchObjectCounter > 0)
			{
				m_SearchObjectCount = m_SearchObjectCount + SearchObjectCounter;
				m_SearchObjectOkCount = m_SearchObjectOkCount + SearchObjectOkCounter;
			}            
		}
		#endregion

		#region Stat_TextLinesArea
		/// <summary>
		/// Statistic for one TextLinesArea
		/// </summary>
		/// <param name="AreaParser"></param>
		private void  Stat_TextLinesArea(RecoStar.Result.Parser.ReadAreaParser  AreaParser)
		{
			RecoStar.Result.Parser.ResultEnumerator TextLineEnumerator;

			int CountTextLines = 0;

			int TextLineOkCounter,TextLineNotOkCounter ;
			TextLineNotOkCounter = 0;
			TextLineOkCounter = 0;
			// Must be zeroed before the Stat_Chars calls below, which add to it; otherwise rejects
			// from an earlier area would make this one not ok.
			m_CharRejects_Area = 0;

			RecoStar.Result.Parser.TextLineParser TextLinePar;
			
			System.Collections.ICollection TextLineCollection = AreaParser.TextLines;
			TextLineEnumerator = null;
			try
			{
				TextLineEnumerator = (RecoStar.Result.Parser.ResultEnumerator)TextLineCollection.GetEnumerator();
				TextLineEnumerator.Reset();
				
				CountTextLines =  TextLineCollection.Count;
				
				TextLinePar = null;
				while(TextLineEnumerator.MoveNext())
				{
					TextLinePar = (RecoStar.Result.Parser.TextLineParser)TextLineEnumerator.Current;
					
					//Chars Stats
					bool CharsOk_Flag = Stat_Chars(TextLinePar);
					
					
					//line
					if(CharsOk_Flag && ((int)TextLinePar.Info == 0))
					{
						TextLineOkCounter = TextLineOkCounter + 1;
					}
					else 
					{
						TextLineNotOkCounter = TextLineNotOkCounter + 1;
					}
				}
			}
			finally
			{
				if (TextLineEnumerator != null)
				{
					TextLineEnumerator.Dispose();
				}
			}
			
			//ok -> Documentcounter++
			if(CountTextLines > 0)
			{
				// An area with no lines is not counted at all, not even in the area total.
				m_ReadLineAreaCount = m_ReadLineAreaCount + 1;
				
				if((m_CharRejects_Area == 0) && ((int)AreaParser.Info == 0))
				{
						m_ReadLineAreaOkCount = m_ReadLineAreaOkCount + 1;					
				} 
				else
				{
					m_ReadLineAreaNotOkCount = m_ReadLineAreaNotOkCount + 1;
				}
				
				
				m_LineCount = m_LineCount + CountTextLines;
				m_LineOkCount = m_LineOkCount + TextLineOkCounter;
				m_LineNotOkCount = m_LineNotOkCount + TextLineNotOkCounter;   
			}          
		}
		#endregion

		#region Stat_Time
		/// <summary>
		/// Statistic for Time.
		/// </summary>
		/// <param name="BdPar"></param>
		private void Stat_Time(RecoStar.Result.Parser.DocumentParser BdPar)
		{
			int TimeValue;
			// Each of the three time kinds updates its min, max and running sum the same way.
			TimeValue = BdPar.CPUTimeIpp;
			if (m_MinCpuTimeIpp > TimeValue) 
			{
				m_MinCpuTimeIpp = TimeValue;
			}
			if (m_MaxCpuTimeIpp < TimeValue)
			{
				m_MaxCpuTimeIpp = TimeValue;
			}
			m_CpuTimeIpp = m_CpuTimeIpp + unchecked((UInt64)TimeValue);

			TimeValue = BdPar.CPUTimeRecognition;
			if (m_MinCpuTimeRecognition > TimeValue) 
			{
				m_MinCpuTimeRecognition = TimeValue;
			}
			if (m_MaxCpuTimeRecognition < TimeValue) 
			{
				m_MaxCpuTimeRecognition = TimeValue;
			}
			m_CpuTimeRecognition = m_CpuTimeRecognition + unchecked((UInt64) TimeValue);

			// All is the sum of both times of the same document, so its min and max are taken over
			// those sums, not built from the other mins: documents with (10, 90) and (60, 30) give
			// an IPP min of 10 and a Recognition min of 30, but an All min of 90.
			TimeValue = BdPar.CPUTimeIpp + BdPar.CPUTimeRecognition;
			if (m_MinCpuTimeAll > TimeValue) 
			{
				m_MinCpuTimeAll = TimeValue;
			}
			if (m_MaxCpuTimeAll < TimeValue) 
			{
				m_MaxCpuTimeAll = TimeValue;
			}
			m_CpuTimeAll = m_CpuTimeAll + unchecked ((UInt64)TimeValue);
		}
		#endregion

		#region Norm_Counter
		/// <summary>
		/// initialize statistic.
		/// </summary>
		private void  Norm_Counter()
		{
			// Zeroes every counter and total and sets the min sentinels, putting the object back
			// in the state of a fresh instance.
			m_DocumentCount  = 0;
			m_DocumentOkCount = 0;
			m_DocumentNotOkCount = 0;
			 
			m_ReadLineAreaCount    = 0;
			m_ReadLineAreaOkCount  = 0;
			m_ReadLineAreaNotOkCount  = 0;
			
			m_LineCount   = 0;
			m_LineOkCount = 0;
			m_LineNotOkCount = 0;
			       
			m_CharCount   = 0;
			m_CharOkCount = 0;
			m_CharNotOkCount = 0;
			
			m_BarcodeAreaCount    = 0;
			m_BarcodeAreaOkCount  = 0;
			m_BarcodeAreaNotOkCount  = 0;
			
			m_BarcodeLineCount   = 0;
			m_BarcodeLineOkCount = 0;
			m_BarcodeLineNotOkCount = 0;
			
			m_PixelCountCount   = 0;
			m_PixelCountOkCount = 0;
			m_PixelCountNotOkCount = 0;

			m_SearchObjectCount   = 0;
			m_SearchObjectOkCount = 0;
			m_SearchObjectNotOkCount = 0;

			m_CheckBoxCount = 0;
			m_CheckBoxOkCount = 0;
			m_CheckBoxNotOkCount = 0;

			
			// time statistics
			m_CpuTimeAll = 0; 
			m_CpuTimeIpp = 0; 
			m_CpuTimeRecognition = 0; 
			
			// int.MaxValue as the start value lets any first real time become the minimum; the min
			// getters hide it by returning 0 while no document is added.
			m_MinCpuTimeAll = int.MaxValue;
			m_MeanCpuTimeAll = 0;
			m_MaxCpuTimeAll = 0;
						
			m_MinCpuTimeIpp = int.MaxValue;
			m_MeanCpuTimeIpp = 0;
			m_MaxCpuTimeIpp = 0;
			
			m_MinCpuTimeRecognition = int.MaxValue;
			m_MeanCpuTimeRecognition = 0;
			m_MaxCpuTimeRecognition = 0;
		}
		#endregion

		#endregion
	}
}

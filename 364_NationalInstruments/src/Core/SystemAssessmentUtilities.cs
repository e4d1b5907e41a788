using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core.IO;

namespace NationalInstruments.Core
{
	/// <summary>
	/// Provides utilities for accessing the system assessment.
	/// </summary>
	public static class SystemAssessmentUtilities
	{
		private static readonly object _lockObject = new object();

		/// <summary>
		/// Double-checked locking. volatile keeps the unlocked first read from seeing a stale null.
		/// </summary>
		private static volatile SystemAssessment _systemAssessment;

		/// <summary>
		/// Gets the System Assessment that is stored in the Windows Experience Index.
		/// </summary>
		public static SystemAssessment SystemAssessment
		{
			get
			{
				if (_systemAssessment == null)
				{
					lock (_lockObject)
					{
						if (_systemAssessment == null)
						{
							// Faster to just get directory information and resolve name
							var lastAssessedFile = LongPathDirectory.EnumerateFileSystemEntries(System.Environment.ExpandEnvironmentVariables("%WinDir%\\Performance\\WinSAT\\DataStore\\"), "*Formal.Assessment*.xml")
								.OrderByDescending(path => LongPathFile.GetLastWriteTime(path)).FirstOrDefault();

							// The newest "*Formal.Assessment*.xml" by last write time is used. If
							// none exists, a failed assessment is cached for the rest of the
							// process.
							if (string.IsNullOrEmpty(lastAssessedFile))
							{
								_systemAssessment = SystemAssessment.CreateFailedAssessment();
								return _systemAssessment;
							}

							try
							{
								// A missing element makes First() throw. Scores are parsed with
								// the invariant culture so a '.' decimal separator is read
								// correctly under any locale. Exceptions rejected by the filter
								// propagate and leave the field null, so the next access tries
								// again.
								XDocument xDoc = XmlExtensions.LoadXDocument(lastAssessedFile);
								var cpuScore = xDoc.Descendants("CpuScore").First().Value;
								var memScore = xDoc.Descendants("MemoryScore").First().Value;
								var graphicsScore = xDoc.Descendants("GraphicsScore").First().Value;
								var systemScore = xDoc.Descendants("SystemScore").First().Value;
								var cpuSubAggScore = xDoc.Descendants("CPUSubAggScore").First().Value;
								var videoEncodeScore = xDoc.Descendants("VideoEncodeScore").First().Value;
								var gamingScore = xDoc.Descendants("GamingScore").First().Value;
								var diskScore = xDoc.Descendants("DiskScore").First().Value;

								// Arguments follow the parameter order (system, memory, cpu,
								// cpuSubAgg, videoEncode, graphics, gaming, disk), not the order
								// the elements were read.
								_systemAssessment = SystemAssessment.CreateSuccessfulAssessment(
									float.Parse(systemScore, CultureInfo.InvariantCulture),
									float.Parse(memScore, CultureInfo.InvariantCulture),
									float.Parse(cpuScore, CultureInfo.InvariantCulture),
									float.Parse(cpuSubAggScore, CultureInfo.InvariantCulture),
									float.Parse(videoEncodeScore, CultureInfo.InvariantCulture),
									float.Parse(graphicsScore, CultureInfo.InvariantCulture),
									float.Parse(gamingScore, CultureInfo.InvariantCulture),
									float.Parse(diskScore, CultureInfo.InvariantCulture));
							}
							#region ExceptionHandling
							catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
							{
								_systemAssessment = SystemAssessment.CreateFailedAssessment();
							}
							#endregion
						}
					}
				}
				return _systemAssessment;
			}
		}
	}

	/// <summary>
	/// Represents a system assessment as defined by Windows.
	/// </summary>
	public class SystemAssessment
	{
		/// <summary>
		/// Gets a value indicating whether this system assessment is valid.
		/// </summary>
		public bool Success { get; private set; }

		/// <summary>
		/// Gets the System Score which takes on a value between 0 and 9.9.
		/// </summary>
		public float SystemScore { get; private set; }

		/// <summary>
		/// Gets the Memory Score which takes on a value between 0 and 9.9.
		/// </summary>
		public float MemoryScore { get; private set; }

		/// <summary>
		/// Gets the Processor Score which takes on a value between 0 and 9.9.
		/// </summary>
		public float ProcessorScore { get; private set; }

		/// <summary>
		/// Gets the Processor Sub Aggregate Score which takes on a value between 0 and 9.9.
		/// </summary>
		public float ProcessorSubAggregateScore{ get; private set; }

		/// <summary>
		/// Gets the Video Encode Score which takes on a value between 0 and 9.9.
		/// </summary>
		public float VideoEncodeScore { get; private set; }

		/// <summary>
		/// Gets the Graphics Score which takes on a value between 0 and 9.9.
		/// </summary>
		public float GraphicsScore { get; private set; }

		/// <summary>
		/// Gets the Gaming Score which takes on a value between 0 and 9.9.
		/// </summary>
		public float GamingScore { get; private set; }
        
		/// <summary>
		/// Gets the Disk Score which takes on a value between 0 and 9.9.
		/// </summary>
		public float DiskScore { get; private set; }

		/// <summary>
		/// Creates a new instance of a system assessment
		/// </summary>
		private SystemAssessment()
		{
		}

		/// <summary>
		/// Creates a valid system assessment from the given parameters.
		/// </summary>
		/// <param name="systemScore">The System Score from Windows. Ranges from 0 - 9.9.</param>
		/// <param name="memoryScore">The Memory Score from Windows. Ranges from 0 - 9.9.</param>
		/// <param name="cpuScore">The CPU Score from Windows. Ranges from 0 - 9.9.</param>
		/// <param name="cpuSubAggScore">The CPU Sub Aggregate Score score from Windows. Ranges from 0 - 9.9.</param>
		/// <param name="videoEncodeScore">The Video Encode score from Windows. Ranges from 0 - 9.9.</param>
		/// <param name="graphicsScore">The Graphics score from Windows. Ranges from 0 - 9.9.</param>
		/// <param name="gamingScore">The Gaming Score from Windows. Ranges from 0 - 9.9.</param>
		/// <param name="diskScore">The Disk score from Windows. Ranges from 0 - 9.9.</param>
		/// <returns>A successful system assessment.</returns>
		internal static SystemAssessment CreateSuccessfulAssessment(float systemScore, float memoryScore,
			float cpuScore, float cpuSubAggScore,float videoEncodeScore, float graphicsScore, float gamingScore, float diskScore)
		{
			return new SystemAssessment
			{
				Success = true,
				SystemScore = systemScore,
				MemoryScore = memoryScore,
				ProcessorScore = cpuScore,
				ProcessorSubAggregateScore = cpuSubAggScore,
				VideoEncodeScore = videoEncodeScore,
				GraphicsScore = graphicsScore,
				GamingScore = gamingScore,
				DiskScore = diskScore
			};
		}

		/// <summary>
		/// Creates an invalid assessment.
		/// </summary>
		/// <returns>The invalid assessment.</returns>
		internal static SystemAssessment CreateFailedAssessment()
		{
			// Every score keeps its default value of 0. Check Success before reading any score.
			return new SystemAssessment {Success = false};
		}
	}
}

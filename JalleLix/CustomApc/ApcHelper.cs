/*
 * Checks a file against a remote hash-lookup service and caches each verdict by SHA-256 for ten
 * minutes. ScanFile skips files under 1 KiB. It reads files up to 20 MiB into memory and hashes
 * larger ones from the stream, then sends one query and returns at once on a detection name or an
 * OK status. On UPLOAD it sends the in-memory bytes through ApcUploader. After that, or on any
 * other status, it re-sends the same request until the status is no longer IN_PROGRESS or 60
 * seconds pass. ApiKey.Key must be set first, and the cache is shared between threads under
 * CACHE_LOCK.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using JalleLix.CustomApc.Requests;
using Utilizr;
using Utilizr.Crypto;
using Utilizr.Logging.Loggers;

namespace JalleLix.CustomApc
{
	public class ApcHelper
	{
		private ApcRestClient _client;
		/// <summary>
		/// Bounds the requery loop. It is checked before each sleep, so one more sleep and request
		/// can run past 60000 ms.
		/// </summary>
		private const int MAX_WAIT = 60 * 1000;
		/// <summary>
		/// 20 * 1024 * 1024 = 20,971,520 bytes; larger files are hashed from the stream and never
		/// uploaded.
		/// </summary>
		private const long MAX_SIZE = 20 * 1024 * 1024;
		public Logger Logger { get; set; }

		// cache queries that already came back with results
		private object CACHE_LOCK = new object();
		private DateTime _lastCacheClean = DateTime.UtcNow;
		/// <summary>
		/// Keyed by the SHA-256 string; a later insert for the same hash replaces the entry.
		/// </summary>
		private Dictionary<string, CacheItem> _resultCache = new Dictionary<string, CacheItem>();
		private double _cacheCleanIntervalMinutes = 10;

		public ApcHelper()
		{
			_client = new ApcRestClient();
		}

		/// <summary>
		/// Open, read and network errors propagate to the caller, apart from the cases that return
		/// early below.
		/// </summary>
		public ApcHelperScanResult ScanFile(string filePath)
		{
			if (StringEx.IsNullOrEmpty(ApiKey.Key)) throw new ArgumentNullException($"No api key tokens provided before attempting to scan {filePath}."); 
			
			Logger?.Info($"Starting scan for {filePath}.");

			ApcHelperScanResult ret = new ApcHelperScanResult();
			byte[] fileBytes = new byte[0];
			int readBytes;
			bool fileRead = false;

			using (FileStream file = new FileStream(filePath, FileMode.Open, FileAccess.Read))
			{
				ret.Size = file.Length;

				// A file under 1024 bytes returns not-found with no hash and is not cached.
				if (ret.Size < 1024) {
					Logger?.Info($"Ignored file '{filePath}' as it was only {ret.Size} bytes.");
					ret.MalwareFound = false;
					return ret;
				}

				if (ret.Size <= MAX_SIZE)
				{
					fileBytes = new byte[ret.Size];

					// A single Read call; a short read throws instead of looping. The int cast
					// fits because Size is at most MAX_SIZE here.
					if ((readBytes = file.Read(fileBytes, 0, (int)file.Length)) != ret.Size)
					{
						throw new ApcHelperException($"Read {readBytes} but {ret.Size}bytes were expected.");
					}

					ret.Sha256 = Utilizr.Crypto.Hash.SHA256(fileBytes);
					fileRead = true;
				}
				else
				{
					ret.Sha256 = Utilizr.Crypto.Hash.SHA256(file);
				}
			}

			// The file is hashed before the cache is consulted, so every scan still reads the
			// whole file.
			lock (CACHE_LOCK)
			{
				if ((DateTime.UtcNow - _lastCacheClean).TotalMinutes > _cacheCleanIntervalMinutes)
				{
					var expired = _resultCache.Where(i => i.Value.IsExpired()).Select(i => i.Key).ToList();

					foreach (var item in expired)
					{
						_resultCache.Remove(item);
					}
				}

				CacheItem cached;

				// Returns the cached result object itself, so callers with the same hash share one
				// instance.
				if (_resultCache.TryGetValue(ret.Sha256, out cached) && !cached.IsExpired())
					return cached.Result;
			}

			var qListItem = new QueryListItem { filepath = filePath, sha256 = ret.Sha256, size = ret.Size };
			var request = new QueryHashRequest(new List<QueryListItem> { qListItem });

			Logger?.Info($"Querying {filePath} ({ret.Sha256}) with a size of {ret.Size}.");

			var response = _client.ExecuteRequest<QueryHashResponse>(request);

			// Sets qListItem.ResponseItem only when the response contains this hash. Otherwise it
			// stays null and control falls through to the wait loop.
			request.PopulateResults(response);

			if (StringEx.IsNotNullOrEmpty(qListItem.ResponseItem?.det_name))
			{
				ret.MalwareFound = true;
				ret.MalwareName = qListItem.ResponseItem.det_name;
				Logger?.Info($"Found Malware in file {filePath} Name = {ret.MalwareName}.");
				InsertCache(ret);
				return ret;
			}

			if (qListItem.ResponseItem?.status == QueryStatus.OK)
			{
				Logger?.Info($"File detected as clean: {filePath}. Known = {qListItem.ResponseItem.known}");
				InsertCache(ret);
				return ret;
			}

			if (qListItem.ResponseItem?.status == QueryStatus.UPLOAD)
			{
				Logger?.Info($"Upload required for {filePath}.");

				// Only files read into memory can be uploaded; the rest are cached as clean.
				if (ret.Size > MAX_SIZE || !fileRead)
				{
					Logger?.Info($"File {filePath} is too large to auto upload. We will find out if its malware when the 24h cache expires.");
					InsertCache(ret);
					return ret;
				}

				ApcUploader.Upload(fileBytes, qListItem, Logger);
			}

			// Reached after an upload, or when the first status is neither OK nor UPLOAD, or when
			// no response item was received.
			bool wait = true;
			Stopwatch waitWatch = new Stopwatch();
			waitWatch.Start();

			while (wait && waitWatch.ElapsedMilliseconds < MAX_WAIT)
			{
				var waitTime = 2000;

				// ttl is in seconds: ttl 5 gives a 5000 ms sleep, while ttl 1 or a null item keeps
				// 2000 ms.
				if (qListItem.ResponseItem?.ttl * 1000 > waitTime)
					waitTime = qListItem.ResponseItem.ttl * 1000;

				Thread.Sleep(waitTime);

				// Cleared so that a response lacking this hash reads as null, not as the previous
				// answer.
				qListItem.ResponseItem = null;

				response = _client.ExecuteRequest<QueryHashResponse>(request);

				request.PopulateResults(response);

				// Any status other than IN_PROGRESS, including a missing item, ends the loop.
				wait = qListItem.ResponseItem?.status == QueryStatus.IN_PROGRESS;

				if (wait)
				{
					Logger?.Info($"Requery required {filePath}.");
				}
				else
				{
					Logger?.Info($"File {filePath} wait is over.");
				}
			}
			

			if (StringEx.IsNotNullOrEmpty(qListItem.ResponseItem?.det_name))
			{
				ret.MalwareFound = true;
				ret.MalwareName = qListItem.ResponseItem.det_name;
				Logger?.Info($"Found Malware in file {filePath} Name = {ret.MalwareName}.");
				InsertCache(ret);
				return ret;
			}

			// Also reached when the loop timed out or ended without a detection name.
			Logger?.Info($"File detected as clean by timeout: {filePath}.");
			InsertCache(ret);
			return ret;
		}

		private void InsertCache(ApcHelperScanResult result)
		{
			lock (CACHE_LOCK)
			{
				_resultCache[result.Sha256] = new CacheItem(result);
			}
		}
	}

	public class ApcHelperScanResult
	{
		public bool MalwareFound { get; set; }
		public string MalwareName { get; set; }
		public string Sha256 { get; set; }
		public long Size { get; set; }
	}

	/// <summary>
	/// Expires ten minutes after it is created; the expiry is checked on each lookup.
	/// </summary>
	class CacheItem
	{
		public ApcHelperScanResult Result { get; set; }
		public DateTime Expires { get; set; }

		public CacheItem(ApcHelperScanResult result)
		{
			Result = result;
			Expires = DateTime.UtcNow.AddMinutes(10);
		}

		public bool IsExpired()
		{
			return DateTime.UtcNow > Expires;
		}
	}

	public class ApcHelperException : Exception
	{
		public ApcHelperException(string message) : base(message) { }
	}
}

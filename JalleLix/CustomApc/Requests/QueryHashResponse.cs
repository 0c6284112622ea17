/*
 * Data shapes for the hash query, with property names matching the JSON keys as written.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Utilizr.Rest;

namespace JalleLix.CustomApc.Requests
{
	public class QueryHashResponse
	{
		public Dictionary<string, QueryHashResponseItem> sha256 { get; set; }
	}

	public class QueryHashItem
	{
		public long size { get; set; }
		public QueryHashItemGenData gen_data { get; set; }
	}

	public class QueryHashItemGenData
	{
		public string file_name { get; set; }
	}

	public class QueryHashResponseItem
	{
		public long cat { get; set; }
		public QueryStatus status { get; set; }
		public string message { get; set; }
		public string det_name { get; set; }
		public bool known { get; set; }
		/// <summary>
		/// Treated as seconds: ApcHelper multiplies it by 1000 to get its requery sleep.
		/// </summary>
		public int ttl { get; set; }
		/// <summary>
		/// URL that ApcUploader posts the file to when status is UPLOAD.
		/// </summary>
		public string upload_to { get; set; }
	}

	public class QueryListItem
	{
		public string sha256 { get; set; }
		public string filepath { get; set; }
		public long size { get; set; }
		/// <summary>
		/// Holds the answer that PopulateResults attaches to this item, and is kept out of
		/// serialization.
		/// </summary>
		[JsonIgnore]
		public QueryHashResponseItem ResponseItem { get; set; }
	}
}

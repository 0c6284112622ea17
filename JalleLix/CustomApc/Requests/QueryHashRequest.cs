/*
 * Builds the POST body for query/hash: a flags value plus a map from each file's SHA-256 to its
 * size and file name. After a call, PopulateResults attaches each answer back onto the matching
 * QueryListItem. The same request object can be re-sent to requery.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Utilizr.Rest;

namespace JalleLix.CustomApc.Requests
{
	public class QueryHashRequest : AbstractRequest<QueryHashResponse>
	{
		protected override bool LogRequests => false;
		public override string Endpoint => "query/hash";
		public override RequestMethod Method => RequestMethod.POST;

		public int flags { get; set; } = 1;
		public Dictionary<string, QueryHashItem> sha256 { get; }

		/// <summary>
		/// Kept out of the JSON body and used only to route answers back.
		/// </summary>
		[JsonIgnore]
		public List<QueryListItem> QueryListItems { get; set; }

		public QueryHashRequest(List<QueryListItem> items)
		{
			sha256 = new Dictionary<string, QueryHashItem>();
			QueryListItems = items;

			foreach (var item in items)
			{
				// Duplicate hashes collapse to one map entry that holds the last item's name and
				// size.
				sha256[item.sha256] = new QueryHashItem
				{
					gen_data = new QueryHashItemGenData
					{
						file_name = System.IO.Path.GetFileName(item.filepath)
					},
					size = item.size
				};
			}
		}

		/// <summary>
		/// Items whose hash is absent from the response keep whatever ResponseItem they already
		/// had.
		/// </summary>
		public void PopulateResults(QueryHashResponse response)
		{
			QueryHashResponseItem tempResponse;

			foreach (var item in QueryListItems)
			{
				if (response.sha256.TryGetValue(item.sha256, out tempResponse))
				{
					item.ResponseItem = tempResponse;
				}
			}
		}
	}
}

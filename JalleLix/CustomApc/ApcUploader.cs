/*
 * Posts a file's bytes to the upload_to URL returned by a hash query as a multipart form. The form
 * has a binary "file" part and a JSON "metadata" part holding only the file name, and the
 * X-authtoken header from ApiKey.Key authenticates it. The response is disposed unread. A
 * WebException that carries an HTTP reply has its body logged as an error, and every WebException
 * is rethrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using JalleLix.CustomApc.Requests;
using Newtonsoft.Json;
using Utilizr.Logging.Loggers;
using Utilizr.Rest;

namespace JalleLix.CustomApc
{
	public static class ApcUploader
	{
		/// <summary>
		/// queryItem.ResponseItem must already be set, because the target URL is read from it.
		/// </summary>
		public static void Upload(byte[] buf, QueryListItem queryItem, Logger logger = null)
		{
			// the upload carries a JSON metadata part
			var jsonParams = new ApcUploadParams
			{
				gen_data = new ApcUploadGenData { file_name = Path.GetFileName(queryItem.filepath) }
			};

			// Produces {"gen_data":{"file_name":"..."}}, keeping the property names as written.
			var json = JsonConvert.SerializeObject(jsonParams);
			var jsonBytes = Encoding.UTF8.GetBytes(json);

			var postFileParams = new Dictionary<string, object>
			{
				{ "file", new FileUploadParam(buf, "file", "application/octet-stream") },
				{ "metadata", new FileUploadParam(jsonBytes, "metadata", "application/json") }
			};

			// authenticate the upload with the api key
			var headers = new Dictionary<string, string>
			{
				{ "X-authtoken", ApiKey.Key }
			};

			try
			{
				using (var resp = MultipartFormPost.Post(queryItem.ResponseItem.upload_to, postFileParams, headers))
				{
					// we dont need the upload result.. 
				}
			}
			catch (WebException wex)
			{
				// Response is null when no HTTP reply arrived, so there is no body to log and the
				// exception is only rethrown.
				if (wex.Response != null)
				{
					using (Stream responseStream = wex.Response.GetResponseStream())
					using (StreamReader readStream = new StreamReader(responseStream, Encoding.UTF8))
					{
						string errorBody = readStream.ReadToEnd();
						logger?.Error($"Error uploading {queryItem.filepath}. Error below:{Environment.NewLine}{errorBody}");
					}
				}

				// A bare throw keeps the original stack trace for the caller.
				throw;
			}
		}

		public class ApcUploadParams
		{
			public ApcUploadGenData gen_data { get; set; }
		}

		public class ApcUploadGenData
		{
			public string file_name { get; set; }
		}

		public class ApcUploadMetadata
		{
			public string user_randid { get; set; }
			public int os_type { get; set; }
			public int os_vmajor { get; set; }
			public int os_vminor { get; set; }
			public int os_vbuild { get; set; }
		}
	}
}

// Stand-in for the AWS Mobile SDK for Unity (Cognito credentials and S3, callback API). Nothing goes
// over the network: S3 objects are files under Application.persistentDataPath/s3/<bucket>/<key>,
// so uploads and downloads of the picture backup work on this machine. Callbacks are synchronous.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Amazon.Runtime;
using Amazon.S3.Model;
using UnityEngine;

namespace Amazon
{
	public class RegionEndpoint
	{
		RegionEndpoint(string systemName) { SystemName = systemName; }
		public string SystemName { get; private set; }
		public static readonly RegionEndpoint USEast1 = new RegionEndpoint("us-east-1");
		public static readonly RegionEndpoint USWest2 = new RegionEndpoint("us-west-2");
	}

	public class UnityInitializer : MonoBehaviour { }
}

namespace Amazon.Runtime
{
	public abstract class AWSCredentials { }

	public class AsyncOptions { }

	public class AmazonServiceResult<TRequest, TResponse>
	{
		public TRequest Request { get; internal set; }
		public TResponse Response { get; internal set; }
		public Exception Exception { get; internal set; }
	}

	public delegate void AmazonServiceCallback<TRequest, TResponse>(AmazonServiceResult<TRequest, TResponse> responseObject);
}

namespace Amazon.CognitoIdentity
{
	public class AmazonCognitoIdentityResult<TResponse> { }

	public class CognitoAWSCredentials : AWSCredentials
	{
		/// <summary>
		/// The pool id and region are ignored in this stub; no Cognito identity is fetched.
		/// </summary>
		public CognitoAWSCredentials(string identityPoolId, RegionEndpoint region) { }
	}
}

namespace Amazon.S3
{
	public class S3CannedACL
	{
		S3CannedACL(string value) { Value = value; }
		public string Value { get; private set; }
		public static readonly S3CannedACL Private = new S3CannedACL("private");
	}

	public class AmazonS3Client
	{
		/// <summary>
		/// Credentials and region are ignored in this stub, where the SDK client signs and sends
		/// requests for that region.
		/// </summary>
		public AmazonS3Client(AWSCredentials credentials, RegionEndpoint region) { }

		static string PathFor(string bucket, string key)
		{
			return Path.Combine(Application.persistentDataPath, "s3", bucket, key);
		}

		/// <summary>
		/// CannedACL is ignored in this stub, unlike S3, which applies it to the stored object.
		/// </summary>
		public void PostObjectAsync(PostObjectRequest request, AmazonServiceCallback<PostObjectRequest, PostObjectResponse> callback, AsyncOptions options = null)
		{
			var result = new AmazonServiceResult<PostObjectRequest, PostObjectResponse> { Request = request };
			try
			{
				string path = PathFor(request.Bucket, request.Key);
				Directory.CreateDirectory(Path.GetDirectoryName(path));
				using (Stream input = request.InputStream)
				using (Stream file = File.Create(path))
					input.CopyTo(file);
				result.Response = new PostObjectResponse();
			}
			catch (Exception e) { result.Exception = e; }
			if (callback != null) callback(result);
		}

		public void GetObjectAsync(string bucketName, string key, AmazonServiceCallback<GetObjectRequest, GetObjectResponse> callback, AsyncOptions options = null)
		{
			var result = new AmazonServiceResult<GetObjectRequest, GetObjectResponse>
			{
				Request = new GetObjectRequest { BucketName = bucketName, Key = key },
				Response = new GetObjectResponse(),
			};
			string path = PathFor(bucketName, key);
			if (File.Exists(path)) result.Response.ResponseStream = new MemoryStream(File.ReadAllBytes(path));
			else result.Exception = new FileNotFoundException("The specified key does not exist.", key);
			if (callback != null) callback(result);
		}
	}
}

namespace Amazon.S3.Model
{
	public class PostObjectRequest
	{
		public string Bucket { get; set; }
		public string Key { get; set; }
		public Stream InputStream { get; set; }
		public Amazon.S3.S3CannedACL CannedACL { get; set; }
	}

	public class PostObjectResponse { }

	public class GetObjectRequest
	{
		public string BucketName { get; set; }
		public string Key { get; set; }
	}

	public class GetObjectResponse
	{
		public Stream ResponseStream { get; set; }
	}
}

namespace Amazon.S3.Util
{
	public static class AmazonS3Util
	{
		public static string GenerateChecksumForContent(string content, bool fBase64Encode)
		{
			byte[] hash = MD5.HashData(Encoding.UTF8.GetBytes(content));
			return fBase64Encode ? Convert.ToBase64String(hash) : Convert.ToHexString(hash);
		}
	}
}

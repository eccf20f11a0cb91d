// Stand-in for QueryStringAuthGenerator of Amazon's sample S3 REST library, which no registry
// serves: only the members that hbaws.aspx.cs calls. The signing is handed to the AWSSDK.S3
// package, which presigns a GET URL locally (no network).
using System;
using System.Collections;
using Amazon;
using Amazon.S3;
using Amazon.S3.Model;

namespace webtools
{
    public class QueryStringAuthGenerator
    {
        private readonly string accessKey;
        private readonly string secretKey;
        private readonly bool isSecure;

        /// <summary>How long a signed URL stays valid, in milliseconds.</summary>
        public long ExpiresIn = 60000;

        public QueryStringAuthGenerator(string accessKey, string secretKey, bool isSecure)
        {
            this.accessKey = accessKey;
            this.secretKey = secretKey;
            this.isSecure = isSecure;
        }

        /// <summary>The signed GET URL of key in bucket; headers are not signed.</summary>
        public string get(string bucket, string key, SortedList headers)
        {
            using (var client = new AmazonS3Client(accessKey, secretKey, RegionEndpoint.USEast1))
            {
                return client.GetPreSignedURL(new GetPreSignedUrlRequest
                {
                    BucketName = bucket,
                    Key = key,
                    Verb = HttpVerb.GET,
                    Protocol = isSecure ? Protocol.HTTPS : Protocol.HTTP,
                    Expires = DateTime.UtcNow.AddMilliseconds(ExpiresIn)
                });
            }
        }
    }
}

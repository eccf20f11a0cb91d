using System;
using System.Collections.Generic;
using System.Web;
using System.Collections;

namespace com.amazon.s3.rest
{
	/// <summary>This class holds all the information about the object.
    /// retrieved by the <GetObject> method</summary>
	public class S3Object
	{
		private byte[] data;
		private SortedList metadata;
		
		/// <summary>Gets a byte[] representing the S3 objects data, returned by the <GetObject> method</summary>
		public byte[] Data
		{
			get
			{
				return data;
			}
		}
		
		///	<summary>Gets a SortedList (String,String) representing the S3 objects metadata, returned by the <GetObject> method</summary>
		public SortedList Metadata
		{
			get
			{
				return metadata;
			}
		}
		
		/// <param name="data">Data for the S3 object</param>
		/// <param name="metadata">Metadata for the S3 object</param>
		public S3Object(byte[] data, SortedList metadata)
		{
			this.data = data;
			this.metadata = metadata;
		}
	}
}

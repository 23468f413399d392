/*
 * Progress report for one upload: the file's total size and the bytes sent so far, with the job
 * they belong to.
 */
using System;

namespace Gardavex.Driver {
	public class UploadEventArgs : EventArgs{
		private long totalBytes;
		private long bytesRead;
		private DriverJob job;

		public long TotalBytes {
			get { return totalBytes; }
		}

		public long BytesRead {
			get { return bytesRead; }
		}

		public DriverJob Job {
			get { return job; }
		}

		/// <summary>
		/// The values are fixed at construction; the properties have no setters.
		/// </summary>
		public UploadEventArgs(long totalBytes, long bytesRead, DriverJob job) {
			this.totalBytes = totalBytes;
			this.bytesRead = bytesRead;
			this.job = job;
		}
	}
}

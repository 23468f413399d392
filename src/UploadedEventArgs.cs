/*
 * Event data that carries a DriverJob together with an upload's response text, header and integer
 * status.
 */
using System;

namespace Gardavex.Driver {
	public class UploadedEventArgs : EventArgs{
		private string response;
		private string header;
		/// <summary>
		/// The constructor always replaces the -1 initializer, and Status has no setter, so the
		/// value is fixed after construction.
		/// </summary>
		private int status = -1;
		private DriverJob job;

		public DriverJob Job {
			get { return job; }
			set { job = value; }
		}

		public string Header {
			get { return header; }
			set { header = value; }
		}

		public string Response {
			get { return response; }
			set { response = value; }
		}

		public int Status {
			get { return status; }
		}

		public UploadedEventArgs(DriverJob job, string response, int status, string header) {
			this.response = response;
			this.header = header;
			this.status = status;
			this.job = job;
		}
	}
}

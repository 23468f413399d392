/*
 * Holds one print job's state (PDF path, PrintStatus, info and response text, and its
 * Organisation) and derives display values from the status: an icon image, and an action label
 * read through ResourceUtil.getResource.
 */
using System;
using System.Drawing;

namespace Gardavex.Driver{
	public class DriverJob{
		#region PrintStatus enum
		public enum PrintStatus {
			Wait, Error, Warning, Success, Work
		}
		#endregion

		#region Variables
		private string pdf;
		private PrintStatus status;
		private string info;
		private Organisation organisation;
		private string response;
		#endregion

		#region Properties
		/// <summary>
		/// Maps each status to an icon; the default branch also returns the clock, so an
		/// out-of-range enum value still shows an image.
		/// </summary>
		public Image Image {
			get {
				switch (Status) {
					case PrintStatus.Wait:
						return icons.clock;
					case PrintStatus.Work:
						return icons.cog;
					case PrintStatus.Success:
						return icons.accept;
					case PrintStatus.Error:
						return icons.error;
					case PrintStatus.Warning:
						return icons.warning;
					default:
						return icons.clock;
				}
			}
		}

		public PrintStatus Status {
			get { return status; }
			set { status = value; }
		}

		public string Pdf {
			get { return pdf; }
			set { pdf = value; }
		}

		public string Info {
			get { return info; }
			set { info = value; }
		}

		public Organisation Organisation {
			get { return organisation; }
			set { organisation = value; }
		}

		public string Response {
			get { return response; }
			set { response = value; }
		}

		/// <summary>
		/// Only finished jobs (Error, Warning, Success) get the localized showDetails text, while
		/// Wait and Work give null; the setter discards its value.
		/// </summary>
		public string Action {
			get { 
				if (status != PrintStatus.Wait && status != PrintStatus.Work) {
					return ResourceUtil.getResource("showDetails");
				} else return null;
			}
			set { }
		}
		#endregion

		public DriverJob() {
			
		}

	}
}

/*
 * Holds one PDF string and the moment the instance was created. Date is read-only, and the class
 * is marked serializable.
 */
using System;
namespace Gardavex.Driver.Singleton
{
    [Serializable]
    public class RegistryPdf
    {
        private string pdf;
        private DateTime date = DateTime.Now;

        public RegistryPdf(string pdf)
        {
            this.pdf = pdf;
        }

        public string Pdf
        {
            get { return this.pdf; }
            set { this.pdf = value; }
        }

        public DateTime Date
        {
            get { return this.date; }
        }

    }
}

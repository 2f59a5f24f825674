/*
 * Form parameter carrying one portal article's placement (portal, column, tab), its content
 * fields, a publishing period and one resource key, culture code and value triple, with length
 * limits declared through DataAnnotations.
 */
using System;
using System.ComponentModel.DataAnnotations;

using BenQGuru.GAIA;
using BenQGuru.GAIA.BPM.FormFoundation;

namespace Benq.Flower.Form.PORFORM1.V1.Model
{

	public class ChangeParameter : FormBaseParameter
	{
		/// <summary>
		/// StringLength sets the maximum length validation accepts: 36 for identifier fields, 150
		/// for names and titles, 50 for author and publisher, 300 for Url.
		/// </summary>
		[StringLength(36)]
		[AllowHtml]
		public string Portal_Id { get; set; }
		[AllowHtml]
		[StringLength(150)]
		public string Portal_Name { get; set; }
		[StringLength(36)]
		[AllowHtml]
		public string Column_Id { get; set; }
		[StringLength(150)]
		[AllowHtml]
		public string Column_Name { get; set; }
		[AllowHtml]
		[StringLength(36)]
		public string Column_Tab_Id { get; set; }
		[StringLength(150)]
		[AllowHtml]
		public string Column_Tab_Name { get; set; }
		[AllowHtml]
		[StringLength(36)]
		public string Article_Id { get; set; }
		[AllowHtml]
		[StringLength(150)]
		public string Article_Title { get; set; }
		[AllowHtml]
		[StringLength(50)]
		public string Author { get; set; }
		/// <summary>
		/// Begin_On and End_On are nullable, so either end of the period may be left open; each has
		/// a separate virtual string companion.
		/// </summary>
		public DateTime? Begin_On { get; set; }
		public virtual string Begin_OnDefault { get; set; }
		public DateTime? End_On { get; set; }
		public virtual string End_OnDefault { get; set; }
		[StringLength(36)]
		[AllowHtml]
		public string Title_Langid { get; set; }
		/// <summary>
		/// Serial_No and Contents_Type are non-nullable ints, so they hold 0 when never set.
		/// </summary>
		public int Serial_No { get; set; }
		[AllowHtml]
		public string Summary { get; set; }
		[StringLength(36)]
		[AllowHtml]
		public string Summary_Langid { get; set; }
		[StringLength(36)]
		[AllowHtml]
		public string Summary_File_Id { get; set; }
		[AllowHtml]
		[StringLength(36)]
		public string Attach_Group_Id { get; set; }
		public int Contents_Type { get; set; }
		[StringLength(300)]
		[AllowHtml]
		public string Url { get; set; }
		[AllowHtml]
		[StringLength(50)]
		public string Publisher_Name { get; set; }
		[AllowHtml]
		[StringLength(36)]
		public string Resource_Key { get; set; }
		[AllowHtml]
		[StringLength(50)]
		public string Culture_Code { get; set; }
		[AllowHtml]
		public string Resource_Value { get; set; }
	}
}

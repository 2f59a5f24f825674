/*
 * Sub-table row parameter with a resource key (up to 36 characters), a culture code (up to 50) and
 * a resource value with no length limit, each given a Chinese display name.
 */
using System.ComponentModel.DataAnnotations;

using BenQGuru.GAIA;
using BenQGuru.GAIA.BPM.FormFoundation;

namespace Benq.Flower.Form.PORFORM1.V1.Model
{

	public class Sub1Parameter : SubTableBaseParameter
	{
		[Display(Name = "多语言key")]
		[StringLength(36)]
		[AllowHtml]
		public string Resource_Key { get; set; }
		[Display(Name = "语言类别")]
		[StringLength(50)]
		[AllowHtml]
		public string Culture_Code { get; set; }
		[Display(Name = "多语言值")]
		[AllowHtml]
		public string Resource_Value { get; set; }
	}
}

/*
 * Serializable view model for one sub-table row, copied field by field from a Porform1Sub1Entity;
 * during a web request it also rewrites file download links inside Resource_Value so they point
 * under the current application path.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

using BenQGuru.GAIA;
using BenQGuru.GAIA.BPM.DevelopmentHelp.Org;
using Benq.Flower.Form.PORFORM1.V1.Entity;
using BenQGuru.GAIA.Infrastructure;

namespace Benq.Flower.Form.PORFORM1.V1.Model
{
	[Serializable]
	[DataContract]
	public class Sub1ViewModel
	{		
		public Sub1ViewModel(Porform1Sub1Entity entity)
		{
			// A null entity leaves every property at its default: 0 for the numbers and null for
			// the strings.
			if (entity != null)
			{
				FormNo = entity.FormNo ;
				ItemNo = entity.ItemNo ;
				Resource_Key = entity.Resource_Key ;
				Culture_Code = entity.Culture_Code ;
				Resource_Value = entity.Resource_Value ;
				
				// Outside an HTTP request there is no ApplicationPath to use, so the value is kept
				// as stored.
				if (System.Web.HttpContext.Current != null)
				{
					string pattern = "src=\"[/]{0,}[^/]{0,}/File/download";
					System.Text.RegularExpressions.Regex rgx = new System.Text.RegularExpressions.Regex(pattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
					if (Resource_Value != null && rgx.IsMatch(Resource_Value))
					{
						// Example: src="/old/File/download?id=1 under ApplicationPath /portal
						// becomes src="/portal/File/download?id=1; under root path / the trimmed
						// prefix is empty, giving src="/File/download?id=1.
						Resource_Value = rgx.Replace(Resource_Value, "src=\"" + System.Web.HttpContext.Current.Request.ApplicationPath.TrimEnd('/') + "/File/download");
					}
				}
	
			}
		}
	
		/// <summary>
		/// 主表ID
		/// </summary>
		[DataMember]
		[Display(Name = "表单号")]
		public virtual int FormNo
		{
			get; set;
		}
		
		/// <summary>
		/// 子表ID
		/// </summary>
		[DataMember]
		[Display(Name = "细项编号")]
		public virtual int ItemNo
		{
			get; set;
		}
		
		/// <summary>
		/// 多语言key
		/// </summary>
		[DataMember]
		[AllowHtml]
		public string Resource_Key
		{
			get; set;
		}
		
		/// <summary>
		/// 语言类别
		/// </summary>
		[DataMember]
		[AllowHtml]
		public string Culture_Code
		{
			get; set;
		}
		
		/// <summary>
		/// 多语言值
		/// </summary>
		[DataMember]
		[AllowHtml]
		public string Resource_Value
		{
			get; set;
		}
		
	}
}

/*
 * Defines a flat holder of article-record fields (strings, integers and nullable dates) with no
 * methods of its own; any further members come from FormBaseParameter. Each property is a plain
 * get/set pair. The attributes only describe the values: maximum string lengths that
 * data-annotation validation checks, and display labels. ViewModel declares the same field names
 * with the same length limits, so when a limit changes here it has to be changed there as well to
 * keep the two in step.
 */
namespace Benq.Flower.Form.PORFORM1.V1.Model
{
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.SessionState;
    using System.Web.UI.HtmlControls;
    using System.ComponentModel.DataAnnotations;
    using BenQGuru.GAIA;
    using BenQGuru.GAIA.Kernel.Services;
    using BenQGuru.GAIA.BPM.DevelopmentHelp.Currency;
    using BenQGuru.GAIA.BPM.DevelopmentHelp.DBSchema;
    using BenQGuru.GAIA.BPM.DevelopmentHelp.DocControl;
    using BenQGuru.GAIA.BPM.DevelopmentHelp.Equip;
    using BenQGuru.GAIA.BPM.DevelopmentHelp.FileAttach;
    using BenQGuru.GAIA.BPM.DevelopmentHelp.Material;
    using BenQGuru.GAIA.BPM.DevelopmentHelp.Message;
    using BenQGuru.GAIA.BPM.DevelopmentHelp.MZ;
    using BenQGuru.GAIA.BPM.DevelopmentHelp.Org;
    using BenQGuru.GAIA.BPM.DevelopmentHelp.PE;
    using BenQGuru.GAIA.BPM.DevelopmentHelp.Variant;
    using BenQGuru.GAIA.BPM.DevelopmentHelp.WorkFlow;
    using BenQGuru.GAIA.BPM.FormFoundation;
    using BenQGuru.GAIA.BPM.FormInterface;
    using BenQGuru.GAIA.BPM.Common.Util;
    using BenQGuru.GAIA.BPM.DevelopmentHelp.Config.Personnel;
    using BenQGuru.GAIA.Kernel.Entity;
    using BenQGuru.GAIA.Kernel.Model;
    using BenQGuru.GAIA.AppFrame;
    using BenQGuru.GAIA.AppFrame.Message;
    using BenQGuru.GAIA.Common;
    using BenQGuru.GAIA.Exceptions;
    using BenQGuru.GAIA.Kernel.Services.GAIASequenceService;
    using BenQGuru.GAIA.MvcFoundation;
    using BenQGuru.GAIA.BPM.DevelopmentHelp.Query;

    /// <summary>
    /// No property has an initializer or any logic, so until a binder or caller sets them, strings
    /// and DateTime? fields are null and int fields are 0. As a result, a Serial_No, Contents_Type
    /// or Stricky_Days of 0 cannot be told apart from an unset one. When validation runs,
    /// StringLength is checked per property: a 36-character Portal_Id passes and a 37-character one
    /// fails. Summary and Tags have no length limit.
    /// </summary>
    public class Parameter : FormBaseParameter
    {


        #region Property
        /// <summary>
        /// 门户ID
        /// </summary>
        [AllowHtml]
        [StringLength(36)]
        [Display(Name = "门户ID")]
        public string Portal_Id { get; set; }

        /// <summary>
        /// 门户名称
        /// </summary>
        [AllowHtml]
        [StringLength(150)]
        [Display(Name = "门户名称")]
        public string Portal_Name { get; set; }

        /// <summary>
        /// 栏目ID
        /// </summary>
        [AllowHtml]
        [StringLength(36)]
        [Display(Name = "栏目ID")]
        public string Column_Id { get; set; }

        /// <summary>
        /// 栏目名称
        /// </summary>
        [AllowHtml]
        [StringLength(150)]
        [Display(Name = "栏目名称")]
        public string Column_Name { get; set; }

        /// <summary>
        /// 子页签ID
        /// </summary>
        [AllowHtml]
        [StringLength(36)]
        [Display(Name = "子页签ID")]
        public string Column_Tab_Id { get; set; }

        /// <summary>
        /// 子页签名称
        /// </summary>
        [AllowHtml]
        [StringLength(150)]
        [Display(Name = "子页签名称")]
        public string Column_Tab_Name { get; set; }

        /// <summary>
        /// 信息文章ID
        /// </summary>
        [AllowHtml]
        [StringLength(36)]
        [Display(Name = "文章ID")]
        public string Article_Id { get; set; }

        /// <summary>
        /// 文章标题
        /// </summary>
        [AllowHtml]
        [StringLength(150)]
        [Display(Name = "文章标题")]
        public string Article_Title { get; set; }

        /// <summary>
        /// 作者
        /// </summary>
        [AllowHtml]
        [StringLength(50)]
        [Display(Name = "作者")]
        public string Author { get; set; }

        /// <summary>
        /// 有效期间开始
        /// </summary>
        [Display(Name = "有效期间开始")]
        public DateTime? Begin_On { get; set; }
        /// <summary>
        /// Plain string companion to Begin_On, with no length limit or display label. Nothing in
        /// this class converts between the two, so they are set independently and can hold values
        /// that disagree.
        /// </summary>
        public string Begin_OnDefault { get; set; }

        /// <summary>
        /// 有效期间结束
        /// </summary>
        [Display(Name = "有效期间结束")]
        public DateTime? End_On { get; set; }
        /// <summary>
        /// Same pattern as Begin_OnDefault: an unchecked string kept beside End_On with no link
        /// between the two values.
        /// </summary>
        public string End_OnDefault { get; set; }

        /// <summary>
        /// 文章标题多语言
        /// </summary>
        [AllowHtml]
        [StringLength(36)]
        [Display(Name = "文章标题多语言")]
        public string Title_Langid { get; set; }

        /// <summary>
        /// 显示顺序
        /// </summary>
        [Display(Name = "显示顺序")]
        public int Serial_No { get; set; }

        /// <summary>
        /// 摘要
        /// </summary>
        [AllowHtml]
        [Display(Name = "摘要")]
        public string Summary { get; set; }

        /// <summary>
        /// 摘要多语言
        /// </summary>
        [AllowHtml]
        [StringLength(36)]
        [Display(Name = "摘要多语言")]
        public string Summary_Langid { get; set; }

        /// <summary>
        /// 摘要图片id
        /// </summary>
        [AllowHtml]
        [StringLength(36)]
        [Display(Name = "摘要图片id")]
        public string Summary_File_Id { get; set; }

        /// <summary>
        /// 附件分组id
        /// </summary>
        [AllowHtml]
        [StringLength(36)]
        [Display(Name = "附件分组id")]
        public string Attach_Group_Id { get; set; }

        /// <summary>
        /// 正文类型
        /// </summary>
        [Display(Name = "正文类型")]
        public int Contents_Type { get; set; }

        /// <summary>
        /// 链接地址
        /// </summary>
        [AllowHtml]
        [StringLength(300)]
        [Display(Name = "链接地址")]
        public string Url { get; set; }

        /// <summary>
        /// 发布者
        /// </summary>
        [AllowHtml]
        [StringLength(50)]
        [Display(Name = "发布者")]
        public string Publisher_Name { get; set; }

        /// <summary>
        /// 置顶天数
        /// </summary>
        [Display(Name = "置顶天数")]
        public int Stricky_Days { get; set; }

        /// <summary>
        /// 标签
        /// </summary>
        [AllowHtml]
        [Display(Name = "标签")]
        public string Tags { get; set; }

        /// <summary>
        /// 微信推送
        /// </summary>
        [AllowHtml]
        [Display(Name = "微信推送")]
        public int Push_Weixin_Status { get; set; }
        #endregion
    }
}

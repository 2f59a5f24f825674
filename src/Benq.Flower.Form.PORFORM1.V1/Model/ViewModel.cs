/*
 * Carries the article fields of Parameter plus three resource fields, shaped for data-contract
 * serialization. It can be built empty or filled from a Porform1Entity. The entity constructor
 * copies fields across one at a time. The parameterless constructor leaves everything at defaults,
 * for code that creates the object first and sets properties afterwards. Because the class is
 * marked DataContract, only members tagged DataMember take part in DataContractSerializer output.
 * A new property added without that tag is therefore left out of the serialized form without any
 * error.
 */
namespace Benq.Flower.Form.PORFORM1.V1.Model
{
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.SessionState;
    using System.Web.UI.HtmlControls;
    using System.Runtime.Serialization;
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
    using System.Resources;
    using Benq.Flower.Form.PORFORM1.V1.Entity;
    using BenQGuru.GAIA.Web.Resources.FormResources;
    using BenQGuru.GAIA.MvcFoundation;
    using BenQGuru.GAIA.AppFrame.SerialNumberGenerator;
    using BenQGuru.GAIA.BPM.DevelopmentHelp.Query;

    /// <summary>
    /// No DataMember sets a Name, so each serialized element takes its property name. Renaming a
    /// property therefore changes the serialized shape that any consumer sees.
    /// </summary>
    [DataContract]
    public class ViewModel : FormBaseViewModel
    {
        #region Constructor
        /// <summary>
        /// Declaring the entity constructor removes the implicit parameterless one. Any code that
        /// calls new ViewModel() depends on this explicit empty constructor being kept.
        /// </summary>
        public ViewModel()
        {
        }

        /// <summary>
        /// Maps an entity onto the view model field by field. Begin_OnDefault, End_OnDefault,
        /// Resource_Key, Culture_Code and Resource_Value are not assigned here, so they stay null,
        /// and this constructor assigns nothing in FormBaseViewModel.
        /// </summary>
        public ViewModel(Porform1Entity entity)
        {
            // A null entity raises no error. It yields the same all-default object as the
            // parameterless constructor: strings and dates null, and Serial_No, Contents_Type,
            // Stricky_Days and Push_Weixin_Status 0.
            if (null != entity)
            {
                // Every copied field needs its own line in this block. A property added to both
                // the entity and this class without a matching assignment will never receive the
                // entity's value.
                Portal_Id = entity.Portal_Id;
                Portal_Name = entity.Portal_Name;
                Column_Id = entity.Column_Id;
                Column_Name = entity.Column_Name;
                Column_Tab_Id = entity.Column_Tab_Id;
                Column_Tab_Name = entity.Column_Tab_Name;
                Article_Id = entity.Article_Id;
                Article_Title = entity.Article_Title;
                Author = entity.Author;
                Begin_On = entity.Begin_On;
                End_On = entity.End_On;
                Title_Langid = entity.Title_Langid;
                Serial_No = entity.Serial_No;
                Summary = entity.Summary;
                Summary_Langid = entity.Summary_Langid;
                Summary_File_Id = entity.Summary_File_Id;
                Attach_Group_Id = entity.Attach_Group_Id;
                Contents_Type = entity.Contents_Type;
                Url = entity.Url;
                Publisher_Name = entity.Publisher_Name;
                Stricky_Days = entity.Stricky_Days;
                Tags = entity.Tags;
                Push_Weixin_Status = entity.Push_Weixin_Status;
            }
        }
        #endregion

        #region Property
        /// <summary>
        /// 门户ID
        /// </summary>
        [AllowHtml]
        [DataMember]
        [StringLength(36)]
        public string Portal_Id { get; set; }

        /// <summary>
        /// 门户名称
        /// </summary>
        [AllowHtml]
        [DataMember]
        [StringLength(150)]
        public string Portal_Name { get; set; }

        /// <summary>
        /// 栏目ID
        /// </summary>
        [AllowHtml]
        [DataMember]
        [StringLength(36)]
        public string Column_Id { get; set; }

        /// <summary>
        /// 栏目名称
        /// </summary>
        [AllowHtml]
        [DataMember]
        [StringLength(150)]
        public string Column_Name { get; set; }

        /// <summary>
        /// 子页签ID
        /// </summary>
        [AllowHtml]
        [DataMember]
        [StringLength(36)]
        public string Column_Tab_Id { get; set; }

        /// <summary>
        /// 子页签名称
        /// </summary>
        [AllowHtml]
        [DataMember]
        [StringLength(150)]
        public string Column_Tab_Name { get; set; }

        /// <summary>
        /// 信息文章ID
        /// </summary>
        [AllowHtml]
        [DataMember]
        [StringLength(36)]
        public string Article_Id { get; set; }

        /// <summary>
        /// 文章标题
        /// </summary>
        [AllowHtml]
        [DataMember]
        [StringLength(150)]
        public string Article_Title { get; set; }

        /// <summary>
        /// 作者
        /// </summary>
        [AllowHtml]
        [DataMember]
        [StringLength(50)]
        public string Author { get; set; }

        /// <summary>
        /// 有效期间开始
        /// </summary>
        [AllowHtml]
        [DataMember]
        public DateTime? Begin_On { get; set; }
        /// <summary>
        /// Serialized like the other members but filled by neither constructor. It only has a value
        /// when a caller or a deserializer sets it.
        /// </summary>
        [DataMember]
        public string Begin_OnDefault { get; set; }

        /// <summary>
        /// 有效期间结束
        /// </summary>
        [AllowHtml]
        [DataMember]
        public DateTime? End_On { get; set; }
        /// <summary>
        /// Like Begin_OnDefault, left null by the entity constructor. End_On itself is copied from
        /// the entity.
        /// </summary>
        [DataMember]
        public string End_OnDefault { get; set; }

        /// <summary>
        /// 文章标题多语言
        /// </summary>
        [AllowHtml]
        [DataMember]
        [StringLength(36)]
        public string Title_Langid { get; set; }

        /// <summary>
        /// 显示顺序
        /// </summary>
        [AllowHtml]
        [DataMember]
        public int Serial_No { get; set; }

        /// <summary>
        /// 摘要
        /// </summary>
        [AllowHtml]
        [DataMember]
        public string Summary { get; set; }

        /// <summary>
        /// 摘要多语言
        /// </summary>
        [AllowHtml]
        [DataMember]
        [StringLength(36)]
        public string Summary_Langid { get; set; }

        /// <summary>
        /// 摘要图片id
        /// </summary>
        [AllowHtml]
        [DataMember]
        [StringLength(36)]
        public string Summary_File_Id { get; set; }

        /// <summary>
        /// 附件分组id
        /// </summary>
        [AllowHtml]
        [DataMember]
        [StringLength(36)]
        public string Attach_Group_Id { get; set; }

        /// <summary>
        /// 正文类型
        /// </summary>
        [AllowHtml]
        [DataMember]
        public int Contents_Type { get; set; }

        /// <summary>
        /// 链接地址
        /// </summary>
        [AllowHtml]
        [DataMember]
        [StringLength(300)]
        public string Url { get; set; }

        /// <summary>
        /// 发布者
        /// </summary>
        [AllowHtml]
        [DataMember]
        [StringLength(50)]
        public string Publisher_Name { get; set; }

        /// <summary>
        /// 置顶天数
        /// </summary>
        [AllowHtml]
        [DataMember]
        public int Stricky_Days { get; set; }

        /// <summary>
        /// 标签
        /// </summary>
        [AllowHtml]
        [DataMember]
        public string Tags { get; set; }

        /// <summary>
        /// 微信推送
        /// </summary>
        [AllowHtml]
        [DataMember]
        public int Push_Weixin_Status { get; set; }

        /// <summary>
        /// Resource_Key, Culture_Code and Resource_Value have no counterpart in Parameter and no
        /// source in the entity constructor. They carry data only when set directly or
        /// deserialized. Resource_Key has the same 36-character limit as the ID fields.
        /// </summary>
        [AllowHtml]
        [DataMember]
        [StringLength(36)]
        public string Resource_Key { get; set; }

        /// <summary>
        /// Limited to 50 characters when validation runs, so a 51-character culture code fails.
        /// </summary>
        [AllowHtml]
        [DataMember]
        [StringLength(50)]
        public string Culture_Code { get; set; }

        /// <summary>
        /// Has no StringLength, so unlike the key and culture fields its length is not checked by
        /// annotations.
        /// </summary>
        [AllowHtml]
        [DataMember]
        public string Resource_Value { get; set; }
        #endregion
    }
}

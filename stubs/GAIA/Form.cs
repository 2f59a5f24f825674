// Stands in for the GAIA host's form foundation (BenQGuru.GAIA.BPM.FormFoundation, DevelopmentHelp, Kernel.Model):
// the form parameters and view model base, runtime resources, and the form and flow design and uploaded files
// read from the host's own tables (host-schema.sql).
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using BenQGuru.GAIA.BPM.DevelopmentHelp.Model;

namespace BenQGuru.GAIA.Kernel.Model
{
    public class RuntimeResourceSubModel
    {
        public string CultureCode { get; set; }
        public string ResValue { get; set; }
    }

    public class RuntimeResModel
    {
        public string ResourceKey { get; set; }
        public int MaxLength { get; set; }
        public List<RuntimeResourceSubModel> SubRuntimeResModel { get; set; }
    }
}

namespace BenQGuru.GAIA.BPM.DevelopmentHelp.Model
{
    public class FileUploadModel
    {
        public string FileName { get; set; }
    }

    public class DesignPickerVersionModel
    {
        public string ElementId { get; set; }
        public string Title { get; set; }
    }
}

namespace BenQGuru.GAIA.BPM.DevelopmentHelp.Utility
{
    public static class BPMFile
    {
        public static ICollection<FileUploadModel> GetUploadFiles(string formKind, int formNo)
        {
            return HostData.Query("select * from form_file where form_kind = @p0 and form_no = @p1", formKind, formNo)
                .Rows.Cast<DataRow>().Select(r => new FileUploadModel { FileName = r["file_name"].ToString() })
                .ToList();
        }
    }
}

namespace BenQGuru.GAIA.BPM.FormFoundation
{
    public enum FormPageType
    {
        Apply,
        Approval,
        View
    }

    public class FormBaseParameter
    {
        public string FormKind { get; set; }
        public int FormNo { get; set; }
        public string Muid { get; set; }
        public FormPageType PageType { get; set; }
        public string PhaseId { get; set; }
        public string FormApproveId { get; set; }
        public string Version { get; set; }
    }

    public class SubTableBaseParameter
    {
        public int FormNo { get; set; }
        public int ItemNo { get; set; }
    }

    public class FormBaseViewModel : FormBaseParameter
    {
        public string ApproveListShowType { get; set; }
        public bool IsShowApproveMessage { get; set; }
        public ICollection<string> Readonly { get; set; }
        public ICollection<string> Display { get; set; }
        public ICollection<string> SumElementSettingList { get; set; }
        public ICollection<DesignPickerVersionModel> GeneralPickerElementSettingList { get; set; }
        public ICollection<string> TableACLModelList { get; set; }
    }

    public interface IResourceManager
    {
    }

    public static class ResHelper
    {
        /// <summary>
        /// 宿主的系统资源不在此, 返回默认显示文字
        /// </summary>
        public static string Localize(string text, int key)
        {
            return text;
        }

        /// <summary>
        /// 读取资源文件: &lt;root&gt;&lt;data name="KEY"&gt;&lt;value&gt;文字&lt;/value&gt;&lt;/data&gt;&lt;/root&gt;
        /// </summary>
        public class XmlResourceReader
        {
            private readonly string _path;

            public XmlResourceReader(string path)
            {
                _path = path;
            }

            public Dictionary<string, string> GetResourceDict()
            {
                return XDocument.Load(_path).Root.Elements("data")
                    .ToDictionary(d => (string)d.Attribute("name"), d => (string)d.Element("value"), StringComparer.OrdinalIgnoreCase);
            }
        }
    }

    /// <summary>
    /// 表单设计: 各页面的只读、显示、合计、选择器与表格权限元素
    /// </summary>
    public static class DesignFormDefine
    {
        public static ICollection<string> GetReadOnlyFieldList(FormBaseParameter parameter)
        {
            return ElementIds(parameter, "READONLY");
        }

        public static ICollection<string> GetDisplayFieldList(FormBaseParameter parameter)
        {
            return ElementIds(parameter, "DISPLAY");
        }

        public static ICollection<string> GetSumElementSettingList(FormBaseParameter parameter)
        {
            return ElementIds(parameter, "SUM");
        }

        public static ICollection<DesignPickerVersionModel> GetGeneralPickerElementSettingList(FormBaseParameter parameter)
        {
            return Elements(parameter, "PICKER")
                .Select(r => new DesignPickerVersionModel { ElementId = r["element_id"].ToString(), Title = r["title"].ToString() }).ToList();
        }

        public static ICollection<string> GetTableACLModelList(FormBaseParameter parameter)
        {
            return ElementIds(parameter, "ACL");
        }

        private static ICollection<string> ElementIds(FormBaseParameter parameter, string elementType)
        {
            return Elements(parameter, elementType).Select(r => r["element_id"].ToString()).ToList();
        }

        private static IEnumerable<DataRow> Elements(FormBaseParameter parameter, string elementType)
        {
            return HostData.Query("select * from design_form_element where form_kind = @p0 and page_type = @p1 and element_type = @p2 order by element_id",
                parameter.FormKind, (int)parameter.PageType, elementType).Rows.Cast<DataRow>();
        }
    }

    public static class DesignFlowDefine
    {
        /// <summary>
        /// 流程中有定制签核页面的阶段
        /// </summary>
        public static ICollection<string> GetCustomApproveFormPhaseIDList(string formKind, string version)
        {
            return HostData.Query("select phase_id from design_flow_phase where form_kind = @p0 and version = @p1", formKind, version)
                .Rows.Cast<DataRow>().Select(r => r["phase_id"].ToString()).ToList();
        }
    }
}

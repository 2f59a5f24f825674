/*
 * Builds the view models for the apply, approve and trace pages of a form, and saves a form record
 * with its content rows. The constructor reads the current BPM user's employee record and display
 * settings once. Save uses that employee as the applicant of a new record, and the view model
 * builders copy the settings into every ViewModel. Save looks up the main record by form number to
 * decide between insert and update, then replaces the content rows keyed by the article id.
 * GetViewModel fills from the stored record only after it has been changed, then adds the
 * design-time field, picker and ACL settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using BenQGuru.GAIA;
using BenQGuru.GAIA.BPM.DevelopmentHelp.Org;
using Benq.Flower.Form.PORFORM1.V1.Model;
using BenQGuru.GAIA.BPM.DevelopmentHelp.Form;
using BenQGuru.GAIA.BPM.FormFoundation;
using BenQGuru.GAIA.BPM.DevelopmentHelp.Model;
using BenQGuru.GAIA.SimpleQuery;
using Benq.Flower.Form.PORFORM1.V1.Repository;
using Benq.Flower.Form.PORFORM1.V1.Entity;
using BenQGuru.GAIA.BPM.DevelopmentHelp.Utility;
using BenQGuru.GAIA.Infrastructure;
using Benq.Flower.Form.PORFORM1.V1.Common;
using FormBase = BenQGuru.GAIA.BPM.DevelopmentHelp.Form.FormInstance;

namespace Benq.Flower.Form.PORFORM1.V1.BLL
{
    public class Porform1
    {
        /// <summary>
        /// Repository for the main form table, keyed by form number and shared by Save and
        /// GetViewModel.
        /// </summary>
        internal Porform1Repository Repository =
            new Porform1Repository();

        /// <summary>
        /// Set by GetViewModel on each call; it is true only for a stored record whose ChangedOn
        /// differs from its CreatedOn.
        /// </summary>
        protected bool IsPostBack;
        protected string ApproveListShowType;
        protected bool IsShowApproveMessage;

        internal EmployeeModel employeeModel = new EmployeeModel();

        /// <summary>
        /// Reads BPMUser.Current, so an instance has to be created within a request whose BPM user
        /// is resolved.
        /// </summary>
        public Porform1()
        {
            var currEmpId = BenQGuru.GAIA.BPM.DevelopmentHelp.Org.BPMUser.Current.EmployeeID;
            employeeModel = BenQGuru.GAIA.BPM.DevelopmentHelp.Org.Employee.GetEmployeeByEmpID(currEmpId);

            ApproveListShowType = BPMUser.Current.ApproveListShowType;
            IsShowApproveMessage = BPMUser.Current.IsShowApproveMessage;
        }

        /// <summary>
        /// The apply, approve and trace builders all delegate to GetViewModel, so the three pages
        /// get the same data.
        /// </summary>
        public virtual ViewModel GetApplyViewModel(FormBaseParameter parameter)
        {
            return GetViewModel(parameter);
        }

        public virtual ViewModel GetApproveViewModel(Parameter parameter)
        {
            return GetViewModel(parameter);
        }

        public virtual ViewModel GetTraceViewModel(FormBaseParameter parameter)
        {
            return GetViewModel(parameter);
        }

        /// <summary>
        /// 保存申请单
        /// </summary>
        /// <param name="parameter"></param>
        /// <param name="ContentsArray"></param>
        /// <returns></returns>
        public virtual bool Save(Parameter parameter, IList<Sub1Parameter> ContentsArray)
        {
            // Tracks whether Repository.Get found nothing, which chooses Insert with CreatedOn or
            // UpdateSmartly with ChangedOn further down.
            var isInsertOperation = false;

            var instance = Repository.Get(parameter.FormNo);
            if (instance == null)
            {
                isInsertOperation = true;
                instance = new Porform1Entity();

                instance.FormApplicant = employeeModel.EmpID;
                instance.FormNo = parameter.FormNo;
            }

            // Text fields go through StripScript before they are stored. Dates, numbers,
            // Contents_Type, Tags and Push_Weixin_Status are copied as given.
            instance.Portal_Id = parameter.Portal_Id.StripScript();

            instance.Portal_Name = parameter.Portal_Name.StripScript();

            instance.Column_Id = parameter.Column_Id.StripScript();

            instance.Column_Name = parameter.Column_Name.StripScript();

            instance.Column_Tab_Id = parameter.Column_Tab_Id.StripScript();

            instance.Column_Tab_Name = parameter.Column_Tab_Name.StripScript();

            instance.Article_Id = parameter.Article_Id.StripScript();

            instance.Article_Title = parameter.Article_Title.StripScript();

            instance.Author = parameter.Author.StripScript();

            instance.Begin_On = parameter.Begin_On;

            instance.End_On = parameter.End_On;

            instance.Title_Langid = parameter.Title_Langid.StripScript();

            instance.Serial_No = parameter.Serial_No;

            instance.Summary = parameter.Summary.StripScript();

            instance.Summary_Langid = parameter.Summary_Langid.StripScript();

            instance.Summary_File_Id = parameter.Summary_File_Id.StripScript();

            instance.Attach_Group_Id = parameter.Attach_Group_Id.StripScript();

            instance.Contents_Type = parameter.Contents_Type;

            instance.Url = parameter.Url.StripScript();

            instance.Publisher_Name = parameter.Publisher_Name.StripScript();

            instance.Stricky_Days = parameter.Stricky_Days;

            instance.Tags = parameter.Tags;

            instance.Push_Weixin_Status = parameter.Push_Weixin_Status;

            var porform1Sub1Repository = new Porform1Sub1().Repository;
            // Removes this form's content rows whose Resource_Key equals the article id, so that
            // the rows inserted below replace them instead of adding to them.
            porform1Sub1Repository.Delete(p => p.FormNo == parameter.FormNo && p.Resource_Key == parameter.Article_Id);

            if (isInsertOperation)
            {
                instance.CreatedOn = SystemTime.Now();
                Repository.Insert(instance);
            }
            else
            {
                instance.ChangedOn = SystemTime.Now();
                Repository.UpdateSmartly(instance);
            }
            // An empty or null ContentsArray leaves no content rows for this article after the
            // delete above.
            if (!ContentsArray.IsNullOrEmpty())
            {
                ContentsArray.ForEach(p =>
                {
                    porform1Sub1Repository.Insert(new Porform1Sub1Entity
                    {
                        FormNo = parameter.FormNo,
                        ItemNo = porform1Sub1Repository.Max<int>(a => a.FormNo == parameter.FormNo, a => a.ItemNo) + 1,
                        Resource_Key = p.Resource_Key,
                        Resource_Value = p.Resource_Value,
                        Culture_Code = p.Culture_Code
                    });
                });
            }

            // Returns true on every path that finishes; a failure in a repository call is not
            // turned into false here.
            return true;
        }

        private ViewModel GetViewModel(FormBaseParameter parameter)
        {
            ViewModel vm = new ViewModel();

            vm.ApproveListShowType = this.ApproveListShowType;
            vm.IsShowApproveMessage = this.IsShowApproveMessage;

            var instance = Repository.Get(parameter.FormNo);
            ICollection<FileUploadModel> currFileList = new List<FileUploadModel>();

            // A missing record, or one whose ChangedOn equals its CreatedOn, keeps the empty
            // ViewModel and gets only the request data.
            IsPostBack = instance == null ? false : instance.CreatedOn != instance.ChangedOn;
            if (IsPostBack)
            {

                // Replaces the ViewModel built above, which is why the public data is set again in
                // both branches.
                vm = new ViewModel(instance);

                currFileList = BPMFile.GetUploadFiles(parameter.FormKind, parameter.FormNo);

                SetViewModelPublicData(parameter, ref vm);
            }
            else
            {
                SetViewModelPublicData(parameter, ref vm);
            }

            vm.Readonly = DesignFormDefine.GetReadOnlyFieldList(parameter);
            vm.Display = DesignFormDefine.GetDisplayFieldList(parameter);

            vm.SumElementSettingList = DesignFormDefine.GetSumElementSettingList(parameter);
            vm.GeneralPickerElementSettingList = DesignFormDefine.GetGeneralPickerElementSettingList(parameter);
            // Each picker Title is a ';'-separated list of 'key,scope,suffix' triples. The key is
            // localized with the upper-cased scope, and the suffix is kept as it is.
            foreach (DesignPickerVersionModel picker in vm.GeneralPickerElementSettingList)
            {
                string title = "";
                foreach (string str in picker.Title.Split(';'))
                {
                    string[] arr = str.Split(',');
                    // Segments without exactly three comma parts are dropped. For example,
                    // 'A,b,c;x' gives the localized value of A with scope B, followed by ',c'.
                    if (arr.Length == 3)
                        title += LocalResHelper.LocalizeRuntime(arr[0], arr[1].ToUpper()) + "," +
                                 arr[2] + ";";
                }
                // Removes the separator left after the last kept segment. If no segment is kept,
                // the Title becomes empty.
                picker.Title = title.TrimEnd(';');
            }

            vm.TableACLModelList = DesignFormDefine.GetTableACLModelList(parameter);

            return vm;
        }

        /// <summary>
        /// Copies the request identifiers and the user's approve-list settings into vm. Because it
        /// runs after the record is loaded, these values override any that the record set.
        /// </summary>
        private void SetViewModelPublicData(FormBaseParameter parameter, ref ViewModel vm)
        {
            vm.Muid = parameter.Muid;
            vm.FormKind = parameter.FormKind;
            vm.FormNo = parameter.FormNo;
            vm.PageType = parameter.PageType;
            vm.PhaseId = parameter.PhaseId;
            vm.FormApproveId = parameter.FormApproveId;
            vm.ApproveListShowType = this.ApproveListShowType;
            vm.IsShowApproveMessage = this.IsShowApproveMessage;
        }
    }
}

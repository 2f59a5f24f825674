/*
 * Connects approval-workflow events to the POR.FORM.1 form kind. After an approval action it reads
 * the form's current status and passes it to PORFORM1.ResetArticleStatus. On recall it passes the
 * fixed code "RC" instead.
 */
using System;
using System.Web;
using BenQGuru.GAIA.BPM.DevelopmentHelp.Form;

namespace Benq.Flower.Form.PORFORM1.V1.BLL
{
    public class FormAction:BenQGuru.GAIA.BPM.FormInterface.IApprovedAction
    {
        private BenQGuru.GAIA.eOA.Services.Implementation.PORFORM1 _porForm1 =
            new BenQGuru.GAIA.eOA.Services.Implementation.PORFORM1();

        public override bool Action(string formKind, int formNo, string approveId, string approveValue, string approveContent, string approver)
        {
            // Form kinds other than POR.FORM.1 leave this false. RecalledAction starts from true,
            // so among the two handlers only an approval action on another kind reports failure.
            var result = false;

            var formStatus = FormInstance.GetFormStatus(formKind, formNo);

            if (formKind == "POR.FORM.1")
            {
                result = _porForm1.ResetArticleStatus(formNo, formStatus);
            }
            return result;
        }

        public override bool RecalledAction(string formKind, int formNo, string actor, string recallOpinion)
        {
            var result = true;
            if (formKind == "POR.FORM.1")
            {
                result = _porForm1.ResetArticleStatus(formNo, "RC");
            }
            return result;
        }
    }
}

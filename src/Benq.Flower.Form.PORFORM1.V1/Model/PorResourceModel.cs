/*
 * Extends the runtime resource model with an integer form number.
 */
using BenQGuru.GAIA.Kernel.Model;

namespace Benq.Flower.Form.PORFORM1.V1.Model
{
    public class PorResourceModel : RuntimeResModel
    {
        public int FormNo { get; set; }
    }
}

/*
 * Checks Helper.CheckNumbericPrecision: a null value passes only when isAllowNull is true, and the
 * limit counts digits before the decimal point, without the sign.
 */
using Benq.Flower.Form.PORFORM1.V1.Common;
using Xunit;

namespace PORFORM1.Tests
{
    public class HelperTests
    {
        [Fact]
        public void CheckNumbericPrecision_NullFollowsIsAllowNull()
        {
            Assert.True(Helper.CheckNumbericPrecision(null, 3, true));
            Assert.False(Helper.CheckNumbericPrecision(null, 3, false));
        }

        [Fact]
        public void CheckNumbericPrecision_CountsIntegerDigitsOnly()
        {
            Assert.True(Helper.CheckNumbericPrecision(999m, 3, false));
            Assert.False(Helper.CheckNumbericPrecision(1000m, 3, false));
            Assert.True(Helper.CheckNumbericPrecision(-999m, 3, false));
            // 12.3456 has two integer digits, so it passes a limit of 2 despite four decimals;
            // 123.4 has three and fails.
            Assert.True(Helper.CheckNumbericPrecision(12.3456m, 2, false));
            Assert.False(Helper.CheckNumbericPrecision(123.4m, 2, false));
        }
    }
}

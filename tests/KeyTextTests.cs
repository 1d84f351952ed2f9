/*
 * Checks that the key data converter maps an integer to a program type by its last decimal digit,
 * with negative values meaning PlatinumDemo, and that type names follow the culture set by
 * setCulture. setCulture changes shared state, so each test sets it before reading names.
 */
using Briverix.Easylabel.SoftwareProtection.WibuKey;
using Xunit;

namespace Tests
{
    public class KeyTextTests
    {
        [Fact]
        public void ConverterReadsTheLastDigitAndTakesNegativesAsPlatinumDemo()
        {
            WibuKeyID_Strings.setCulture("en-US");
            Assert.Equal(ProgramType.Gold, new BriverixWibukeyDataConverter(5).ProgramType);
            // 51 ends in 1, so it gives the same type as 1, Reseller.
            BriverixWibukeyDataConverter twoDigits = new BriverixWibukeyDataConverter(51);
            Assert.Equal(ProgramType.Reseller, twoDigits.ProgramType);
            Assert.Equal("Reseller", twoDigits.ToString());
            // -3 is read as PlatinumDemo and does not count as a key version error.
            BriverixWibukeyDataConverter negative = new BriverixWibukeyDataConverter(-3);
            Assert.Equal(ProgramType.PlatinumDemo, negative.ProgramType);
            Assert.Equal("Platinum Demo", negative.ToString());
            Assert.False(negative.KeyVersionError);
        }

        [Fact]
        public void SetCultureTakesExactTagsAndFallsThroughToEnglish()
        {
            WibuKeyID_Strings.setCulture("de-DE");
            Assert.Equal("Händler", new BriverixWibukeyDataConverter(1).ToString());
            // "de" is not an exact tag that is listed, so names fall back to English.
            WibuKeyID_Strings.setCulture("de");
            Assert.Equal("Reseller", new BriverixWibukeyDataConverter(1).ToString());
            // Is64Bit must match the process: IntPtr.Size is 8 in a 64-bit process and 4 in a
            // 32-bit one.
            Assert.Equal(System.IntPtr.Size == 8, DllImports.Is64Bit);
        }
    }
}

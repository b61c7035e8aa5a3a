using Peldevel.Gallery.Devices.Barcodes;
using Xunit;

namespace Tests
{
    public class BarcodeTests
    {
        [Fact]
        public void LongAndShortFormsParseAlike()
        {
            AuraBarcode a = AuraBarcode.parse("A-123-B-456-01");
            AuraBarcode b = AuraBarcode.parse("A123B45601");
            Assert.Equal(123456u, a.serialNumber);
            Assert.Equal("01", a.revision);
            Assert.Equal(a.ToString(), b.ToString());
            Assert.Equal("A-123-B-456-01", b.ToString());
        }
    }
}

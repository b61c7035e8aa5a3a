/*
 * Unit tests for small library parts: the Aura barcode parser and formatter, the slot list behind
 * a gallery image set, a CRC-16 and a byte checksum, a hashtable that keeps a list of values for
 * each key, and the byte layout of two marshalled parameter structs. Each test builds its inputs
 * inline and checks them against fixed expected values, so no test depends on another or on shared
 * state.
 */
using System;
using Common;
using Gallery.Retail.GalleryInfo;
using Peldevel.Gallery.Devices.Barcodes;
using Peldevel.Gallery.Shared;
using System.Runtime.InteropServices;
using Xunit;

namespace Tests
{
    public class BarcodeTests
    {
        [Fact]
        public void LongAndShortFormsParseAlike()
        {
            // The dashed and undashed spellings must give equal fields. The two three-digit groups
            // 123 and 456 join into serial number 123456, the last two characters become the
            // revision, and ToString writes the dashed form back.
            AuraBarcode a = AuraBarcode.parse("A-123-B-456-01");
            AuraBarcode b = AuraBarcode.parse("A123B45601");
            Assert.Equal(Codes.Models.Aura, a.model);
            Assert.Equal(Codes.Flavors.Dreadnought, b.flavor);
            Assert.Equal(123456u, a.serialNumber);
            Assert.Equal("01", a.revision);
            Assert.Equal(0x41423031u, b.productType);
            Assert.Equal("A-123-B-456-01", b.ToString());
        }

        /// <summary>
        /// The revision may hold letters, as A1 does, but must be exactly two characters, and the
        /// number groups must be all digits in either spelling.
        /// </summary>
        [Theory]
        [InlineData("A-123-B-456-A1", true)]
        [InlineData("A123B456A1", true)]
        [InlineData("A-123-B-45X-A1", false)]
        [InlineData("A12XB45601", false)]
        [InlineData("A-123-B-456-0", false)]
        public void BarcodeFormIsChecked(string s, bool ok)
        {
            Assert.Equal(ok, AuraBarcode.isBarcodeForm(s));
        }

        [Fact]
        public void DeviceNameDependsOnFlavorAndBoard()
        {
            // A board id of 0 gives the flavor's own name. Setting boardID to VTBlendMAP overrides
            // it, and the Onboard flavor has a name of its own.
            AuraBarcode b = new AuraBarcode(Codes.Models.Aura, Codes.Flavors.Chili, "01", 0, 1);
            Assert.Equal("Chili", b.ToDeviceName());
            b.boardID = (int)Codes.BoardIDs.VTBlendMAP;
            Assert.Equal("VT Blend MAP", b.ToDeviceName());
            Assert.Equal("Onboard Aura", new AuraBarcode(Codes.Models.Aura, Codes.Flavors.Onboard, "01", 0, 1).ToDeviceName());
        }
    }

    public class GalleryInfoTests
    {
        /// <summary>
        /// Images made here differ only in their id. Every text field is fixed and the last
        /// argument is null.
        /// </summary>
        static IImageInfo Info(int id)
        {
            return new ImageInfoC(id, "Dreadnought", "Spruce", "Rosewood", "Make", "Model", "Acoustic", "Name",
                "Mic", "", "MicMake", "MicModel", "6in", "PuMake", "PuModel", null);
        }

        [Fact]
        public void SetAndDeleteKeepSlotsInsertAndRemoveShiftThem()
        {
            GalleryImageList list = new GalleryImageList(1, "Set");
            // Setting slot 3 on an empty list leaves slots 0 to 2 empty and makes 3 the highest
            // used slot.
            list.SetImage(Info(10), 3);
            Assert.Null(list[0]);
            Assert.Equal(3, list.MaxSlot);
            // Insert and Remove shift the later slots. Inserting at 1 pushes image 10 from slot 3
            // to 4, and removing slot 0 pulls it back to 3. Delete only empties a slot, so
            // deleting 3 leaves image 11 in slot 0 as the highest. Deleting 3 again is accepted,
            // removing slot 9 beyond the list throws, and an empty list reports -1.
            list.InsertImage(Info(11), 1);
            Assert.Equal(10, list[4].Id);
            Assert.Equal(new[] { 1, 4 }, list.GetUsedSlots());
            list.RemoveImage(0);
            Assert.Equal(10, list[3].Id);
            list.DeleteImage(3);
            Assert.Equal(0, list.MaxSlot);
            list.DeleteImage(3);
            Assert.Throws<ArgumentException>(() => list.RemoveImage(9));
            Assert.Equal(-1, new GalleryImageList(2, "Empty").MaxSlot);
        }

        [Fact]
        public void MoveTakesTheImageFromSlotFrom()
        {
            GalleryImageList list = new GalleryImageList(1, "Set");
            list.SetImage(Info(10), 1);
            list.SetImage(Info(11), 3);
            // Slot 2 is empty. Taking it out shifts image 11 from slot 3 to 2, and putting it at 0
            // shifts slots 0 to 2 up by one, which moves image 10 from 1 to 2. The used slots
            // become 2 and 3.
            list.MoveImage(2, 0);
            Assert.Equal(new[] { 2, 3 }, list.GetUsedSlots());
        }
    }

    public class CommonTests
    {
        [Fact]
        public void CrcIsCcittFromAllOnes()
        {
            // 0x29B1 is the standard check value of CRC-16/CCITT started from 0xFFFF over the
            // ASCII digits 1 to 9. The incremental Init, Update and GetValue path must agree with
            // the one-shot CrcFromBytes.
            Assert.Equal(0x29B1, Crc.CrcFromBytes(System.Text.Encoding.ASCII.GetBytes("123456789")));
            Crc.Crc16Init();
            Crc.Crc16Update(0x31);
            Assert.Equal(Crc.CrcFromBytes(new byte[] { 0x31 }), Crc.Crc16GetValue());
        }

        [Fact]
        public void ChecksumShiftsBitsInModuloTheLimit()
        {
            // Each byte shifts the running value left by eight bits, so {1, 0} gives 1 × 256 + 0 =
            // 256. Byte order therefore matters, and an empty array gives 0.
            Assert.Equal(0ul, Checksum.getBytesId(new byte[0]));
            Assert.Equal(1ul, Checksum.getBytesId(new byte[] { 0x01 }));
            Assert.Equal(256ul, Checksum.getBytesId(new byte[] { 0x01, 0x00 }));
            Assert.NotEqual(Checksum.getBytesId(new byte[] { 1, 2 }), Checksum.getBytesId(new byte[] { 2, 1 }));
        }

        [Fact]
        public void HashtableArrayListGathersValuesByKey()
        {
            // Adding under an existing key appends to that key's list instead of replacing it. So
            // size counts keys (2), not values (3). Remove drops the whole list, and Lookup then
            // returns null.
            HashtableArrayList h = new HashtableArrayList();
            h.Add("a", 1);
            h.Add("a", 2);
            h.Add("b", 3);
            Assert.Equal(2, h.size);
            Assert.Equal(new object[] { 1, 2 }, h.Lookup("a").ToArray());
            h.Remove("a");
            Assert.Null(h.Lookup("a"));
        }

        [Fact]
        public void GlobalParamStructsArePackedForTheWire()
        {
            // dwDebugTrace at offset 3 shows there is no padding before it, so the struct is
            // byte-packed. The sizes 34 and 6 are the byte counts the wire format is checked
            // against.
            Assert.Equal(3, (int)Marshal.OffsetOf(typeof(GlobalParams), "dwDebugTrace"));
            Assert.Equal(34, Marshal.SizeOf(typeof(GlobalParams)));
            Assert.Equal(6, Marshal.SizeOf(typeof(AuraVTGlobalParams)));
        }
    }
}

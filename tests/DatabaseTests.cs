/*
 * Runs the gallery's database query classes against a freshly seeded database in each test. Each
 * test opens a SeededDatabase in a using block. SeededDatabase feeds the seed script to the
 * sqlite3 tool, together with any extra SQL that changes the seed for the case under test. It then
 * points the static DBConnection._DBconnectionString at the new file, so every query object
 * created inside the block reads that file. Dispose restores the old string and deletes the file.
 * Expected ids, names and counts are those the seed produces, and some tests read tables back
 * through SeededDatabase.Sqlite to check what a write stored.
 */
using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using DataProxy;
using RetailGalleryIII;
using RetailGalleryIII.PeldevelImageServer;
using Xunit;

namespace Tests
{
    /// <summary>
    /// A library database of its own, made from the shipped schema-and-seed script with sqlite3
    /// (as the start command makes it), and the connection string pointed at it.
    /// </summary>
    public sealed class SeededDatabase : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body replaces the string, so this captures
        /// the string that was in force before the test, and Dispose puts it back.
        /// </summary>
        private readonly string saved = DBConnection._DBconnectionString;
        /// <summary>
        /// A new GUID name under the temp folder gives each instance its own file, so no test reads
        /// rows another test wrote.
        /// </summary>
        public readonly string FileName = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".fdb");

        /// <summary>
        /// extraSql is appended after the seed script, so it runs on the seeded tables. For
        /// example, it drops tbl_Config columns or nulls an image's Mic_ID. The default "" gives
        /// the plain seed.
        /// </summary>
        public SeededDatabase(string extraSql = "")
        {
            // The seed script is read from the test run's base directory, so Gallery3Client.sql
            // must be copied there beside the test assembly.
            Sqlite(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Gallery3Client.sql")) + extraSql);
            // The connection string is set only after sqlite3 has built the file, so no query can
            // run against a half-written database.
            DBConnection._DBconnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + FileName;
        }

        /// <summary>Runs SQL on the file with sqlite3 and gives its output.</summary>
        public string Sqlite(string sql)
        {
            // The database path is sqlite3's only argument, quoted so a temp path with spaces
            // stays one argument. The SQL itself goes in over standard input.
            ProcessStartInfo info = new ProcessStartInfo("sqlite3", "\"" + FileName + "\"")
            {
                RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false
            };
            using (Process p = Process.Start(info))
            {
                p.StandardInput.Write(sql);
                // Closing standard input ends the sqlite3 session. Without it, sqlite3 would keep
                // waiting for more SQL and ReadToEnd would never return.
                p.StandardInput.Close();
                // All output is read before WaitForExit, so a full output pipe cannot leave both
                // processes waiting on each other.
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                // Trimming drops the trailing newline, so a one-value query compares directly,
                // e.g. "First". Several columns come back joined by "|", as in "Newer|1020".
                return output.Trim();
            }
        }

        public void Dispose()
        {
            DBConnection._DBconnectionString = saved;
            // File.Delete does nothing when the file is already gone, which is the case after
            // Queries_MissingDatabaseFileIsNotCreated.
            File.Delete(FileName);
        }
    }

    /// <summary>
    /// Tests in one xUnit collection run one after another. The shared static connection string
    /// needs that, because two seeded databases at once would each repoint it.
    /// </summary>
    [Collection("Database")]
    public class DatabaseTests
    {
        /// <summary>
        /// Takes the first column of every row as an int and sorts ascending, so assertions do not
        /// depend on the row order the query returns.
        /// </summary>
        private static int[] Ids(DataTable grid)
        {
            return grid.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r[0])).OrderBy(i => i).ToArray();
        }

        /// <summary>
        /// Compares lists by their text, sorted, so query order does not matter. The empty string
        /// sorts first, as the style, make and wood lists show.
        /// </summary>
        private static string[] Sorted(ArrayList list)
        {
            return list.Cast<object>().Select(o => o.ToString()).OrderBy(s => s).ToArray();
        }

        [Fact]
        public void ConfigQuery_ReadsAndWritesEachOption()
        {
            using (new SeededDatabase())
            {
                ConfigQuery config = new ConfigQuery();
                // The seed's config row starts with the image-write warning on (1), passwords not
                // saved, and no stored user name or password.
                Assert.Equal(1, config.getImageWriteWarn());
                Assert.False(config.getSavePassword());
                Assert.Null(config.getUserName());
                Assert.Null(config.getPassword());

                config.setImageWriteWarn(0);
                config.setSavePassword(1);
                // The apostrophe checks that a quote inside the value survives the write and the
                // read back unchanged.
                config.setUserName("o'brien");
                config.setPassword("secret");
                Assert.Equal(0, config.getImageWriteWarn());
                Assert.True(config.getSavePassword());
                Assert.Equal("o'brien", config.getUserName());
                Assert.Equal("secret", config.getPassword());

                // Out-of-range values save as 0.
                config.setSavePassword(5);
                Assert.False(config.getSavePassword());
            }
        }

        [Fact]
        public void Hash_TellsPasswordsApartBeyondAscii()
        {
            // Pins GetHash's output for a plain ASCII password as 64 lowercase hex characters.
            Assert.Equal("5e8d4429dcf0d91fefd5339ec971b1781d339b12122d5eebe1fdfa6b2e1a61e7", RetailGalleryIII.Classes.Hash.GetHash("password"));
            // The two passwords differ only in one non-ASCII letter. Their hashes must still
            // differ, so GetHash has to take that letter's full encoded value into account.
            Assert.NotEqual(RetailGalleryIII.Classes.Hash.GetHash("pässword"), RetailGalleryIII.Classes.Hash.GetHash("pössword"));
        }

        [Fact]
        public void ConfigQuery_MissingColumnsReadAsErrorThenAreAdded()
        {
            // Dropping the three columns gives a tbl_Config without them, to check that reads
            // degrade rather than throw.
            using (new SeededDatabase("ALTER TABLE tbl_Config DROP COLUMN ImageWriteWarn;" +
                "ALTER TABLE tbl_Config DROP COLUMN MinBayesDisplay; ALTER TABLE tbl_Config DROP COLUMN SavePassword;"))
            {
                ConfigQuery config = new ConfigQuery();
                // With its column gone, the image-write warning reads as -1 and the saved-password
                // flag as false.
                Assert.Equal(-1, config.getImageWriteWarn());
                Assert.False(config.getSavePassword());

                // addImageWriteWarn creates the column, which then reads 0 until setImageWriteWarn
                // stores another value.
                config.addImageWriteWarn();
                Assert.Equal(0, config.getImageWriteWarn());
                config.setImageWriteWarn(1);
                Assert.Equal(1, config.getImageWriteWarn());
            }
        }

        [Fact]
        public void ImageQuery_DevicesByNameAndId()
        {
            using (new SeededDatabase())
            {
                ImageQuery query = new ImageQuery();
                Assert.Equal(2, query.getDeviceID("Chili"));
                // Name lookup ignores surrounding spaces: " AuraPro " finds device 1. An unknown
                // name gives 0.
                Assert.Equal(1, query.getDeviceID(" AuraPro "));
                Assert.Equal(0, query.getDeviceID("No Such Unit"));
                Assert.Equal(16, query.getDeviceSlotsNum(2));
                // Device id 0 has no row, so it gives 0 slots and a null name.
                Assert.Equal(0, query.getDeviceSlotsNum(0));
                Assert.Equal("Onboard3", query.getDeviceName(3));
                Assert.Null(query.getDeviceName(0));
                ArrayList names = query.getAllDeviceNames();
                Assert.Equal(27, names.Count);
                Assert.Contains("Aura Sixteen", names.Cast<string>());
                // In the seed, only devices 1 and 3 own image sets.
                Assert.Equal(new[] { 1, 3 }, query.getAllDevIDsInImageSet().Cast<int>().OrderBy(i => i));
            }
        }

        [Fact]
        public void ImageQuery_SetCreateListRenameUpdateDelete()
        {
            using (new SeededDatabase())
            {
                ImageQuery query = new ImageQuery();
                Assert.Equal(new[] { "Stage" }, Sorted(query.getSetsName(1)));
                Assert.Equal(1, query.getSetId(1, "Stage"));
                // Images come back in slot order rather than sorted. 559 is the empty-slot image.
                Assert.Equal(new[] { 1, 4, 559, 6 }, query.getSetImages(1, "Stage").Cast<int>());
                // The name check trims and ignores case, and is scoped to the device: device 3 has
                // no "Stage".
                Assert.True(query.isImageSetNameExists(" stage ", 1));
                Assert.False(query.isImageSetNameExists("Stage", 3));

                // As the main window makes a set: one row a slot, found by the first row's Id.
                for (int slot = 0; slot < 4; slot++)
                {
                    // Each call adds one slot row holding image 559, and the trailing space is
                    // trimmed on save, since getSetId finds "Live".
                    query.createNewImageSet(1, "Live ");
                }
                int setId = query.getSetId(1, "Live");
                // The four new rows take ids 11 to 14 after the seed's own set rows. The setId +
                // slot loops below address each slot that way.
                Assert.Equal(11, setId);
                Assert.Equal(new[] { 559, 559, 559, 559 }, query.getSetImages(1, "Live").Cast<int>());

                // updateImageID changes a single slot row: setId + 2 is the third slot, which is
                // why 5 shows third among the "Gig" images.
                query.updateImageID(setId + 2, 5);
                Assert.Equal(5, query.getImageId(setId + 2));
                // A slot row that does not exist gives image id 0.
                Assert.Equal(0, query.getImageId(9999));

                for (int slot = 0; slot < 4; slot++)
                {
                    // Renaming works row by row, so every slot row must be renamed to move the
                    // whole set.
                    query.renameImageSet(setId + slot, "Gig");
                }
                Assert.Equal(new[] { "Gig", "Stage" }, Sorted(query.getSetsName(1)));
                Assert.Equal(new[] { 559, 559, 5, 559 }, query.getSetImages(1, "Gig").Cast<int>());

                for (int slot = 0; slot < 4; slot++)
                {
                    // Deleting also works row by row; the set disappears only once all four of its
                    // rows are gone.
                    query.deleteImageSet(setId + slot);
                }
                Assert.Equal(new[] { "Stage" }, Sorted(query.getSetsName(1)));
                // A missing set gives int.MaxValue here, not 0 as most lookups in this test class
                // do.
                Assert.Equal(int.MaxValue, query.getSetId(1, "Gig"));
            }
        }

        [Fact]
        public void ImageQuery_ImageDetailsDataTagsAndDefaults()
        {
            using (new SeededDatabase())
            {
                ImageQuery query = new ImageQuery();
                // The description joins the instrument's make and model and the mic's make and
                // model with " - ".
                Assert.Equal("Harwood D-28R - Norell KM-84", query.getImageDesc(1));
                // The empty-slot image has no instrument: the joined text is NULL.
                Assert.Null(query.getImageDesc(559));
                Assert.Equal(new[] { "Belden SJ-200", "Acoustic Guitar", "Jumbo", "Spruce / Maple", "Aktiv C-414", "12 in" },
                    query.getDetailImageDesc(5).Cast<string>());
                // An unknown image gives an empty list, not null.
                Assert.Empty(query.getDetailImageDesc(9999));

                byte[] data = query.getImageBinaryData(1);
                // Image 1's seeded data is 64 bytes that begin with readable text.
                Assert.Equal(64, data.Length);
                Assert.StartsWith("Harwood D-28R KM-84", System.Text.Encoding.ASCII.GetString(data));
                Assert.Null(query.getImageBinaryData(9999));
                // Tag lookup takes a ulong; a tag no image carries gives 0.
                Assert.Equal(4, query.getImageIDByTag(1004UL));
                Assert.Equal(0, query.getImageIDByTag(77UL));

                // With these arguments the seed yields the empty-slot image 559; the second pair
                // has no default and gives 0.
                Assert.Equal(559, query.getDefaultLibImageID(2, 15, ""));
                Assert.Equal(0, query.getDefaultLibImageID(1, 4, ""));
            }
        }

        [Fact]
        public void Queries_MissingDatabaseFileIsNotCreated()
        {
            using (SeededDatabase db = new SeededDatabase())
            {
                // The connection string still names the deleted file, so the queries below run
                // against a database that is not there.
                File.Delete(db.FileName);
                // With the file gone, device names come back as an empty list and the image-write
                // warning as -1, with no exception thrown.
                Assert.Empty(new ImageQuery().getAllDeviceNames());
                Assert.Equal(-1, new ConfigQuery().getImageWriteWarn());
                // The queries must not leave a new, empty database behind at the missing path.
                Assert.False(File.Exists(db.FileName));
            }
        }

        [Fact]
        public void FilterQuery_DefaultGridsAndOptionLists()
        {
            using (new SeededDatabase())
            {
                FilterQuery filter = new FilterQuery();
                DataTable grid = filter.DefaultGridInfo();
                Assert.Equal(new[] { "ImageID", "ImageTypeID", "Type", "MakeModel", "Style", "Wood", "Mic" },
                    grid.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
                // The grid lists all ten seeded images, the empty-slot image 559 among them.
                Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 559 }, Ids(grid));
                DataRow first = grid.Rows.Cast<DataRow>().First(r => (int)r[0] == 1);
                // Wood shows the top and back woods joined with " / ".
                Assert.Equal("Spruce / Rosewood", first["Wood"]);
                Assert.Equal("Norell KM-84", first["Mic"]);
                // Image 559 has no instrument, so its Wood cell is DBNull rather than an empty
                // string.
                Assert.Equal(DBNull.Value, grid.Rows.Cast<DataRow>().First(r => (int)r[0] == 559)["Wood"]);
                // In the seed only image 9 is a custom image.
                Assert.Equal(new[] { 9 }, Ids(filter.DefaultGridCustomInfo()));

                Assert.Equal(new[] { "Acoustic Bass", "Acoustic Guitar", "Mandolin" }, Sorted(filter.AllTypeListInfo()));
                // Every list except the types holds one empty entry next to the names.
                Assert.Equal(new[] { "", "A-Style", "Dreadnought", "Jumbo", "Orchestra Model", "Parlor" }, Sorted(filter.AllStyleListInfo()));
                Assert.Equal(new[] { "", "Belden", "Corvan", "Harwood" }, Sorted(filter.AllMakeListInfo()));
                Assert.Equal(new[] { "", "Cedar", "Spruce" }, Sorted(filter.AllTopWoodListInfo()));
                Assert.Equal(new[] { "", "Mahogany", "Maple", "Rosewood" }, Sorted(filter.AllBackWoodListInfo()));
            }
        }

        [Fact]
        public void CustomImageDetailsQuery_Lists()
        {
            using (new SeededDatabase())
            {
                CustomImageDetailsQuery details = new CustomImageDetailsQuery();
                Assert.Equal(new[] { "Acoustic Bass", "Acoustic Guitar", "Mandolin" }, Sorted(details.getAllTypesComboInfo()));
                Assert.Equal(new[] { "", "Belden", "Corvan", "Harwood" }, Sorted(details.getAllMakesComboInfo()));
                // Six styles, counting the empty entry, as in the filter's style list.
                Assert.Equal(6, details.getAllStylesComboInfo().Count);
                Assert.Contains("Cedar", details.getAllWoodComboInfo().Cast<string>());
                Assert.Equal(new[] { "AB-5", "D-28R", "J-45", "M-3", "OM-1", "P-12", "SJ-200" }, Sorted(details.getAllModelsComboInfo()));
                Assert.Equal(new[] { "Solid B", "Tube A" }, Sorted(details.getAllPreampsComboInfo()));
                Assert.Equal(new[] { "Aktiv", "Norell" }, Sorted(details.getAllMicMakeComboInfo()));
                Assert.Equal(new[] { "C-414", "KM-84", "U-87" }, Sorted(details.getAllMicModelComboInfo()));
                Assert.Equal(new[] { "12 in", "6 in", "8 in" }, Sorted(details.getAllMicDistancesComboInfo()));
                Assert.Equal(new[] { "Pickwell" }, Sorted(details.getAllPickupMakeComboInfo()));
                Assert.Equal(new[] { "Piezo UST", "Soundhole SH" }, Sorted(details.getAllPickupModelComboInfo()));
            }
        }

        [Fact]
        public void CustomImageDetailsQuery_MakersOfImagesWithoutMicOrPickup()
        {
            // Image 1 recorded without a microphone, image 2 without a pickup.
            using (new SeededDatabase("UPDATE tbl_Image SET Mic_ID = NULL WHERE ImageID = 1; UPDATE tbl_Image SET Pickup_ID = NULL WHERE ImageID = 2;"))
            {
                CustomImageDetailsQuery details = new CustomImageDetailsQuery();
                // Nulling one image's Mic_ID and another's Pickup_ID leaves both maker lists as in
                // the full seed.
                Assert.Equal(new[] { "Aktiv", "Norell" }, Sorted(details.getAllMicMakeComboInfo()));
                Assert.Equal(new[] { "Pickwell" }, Sorted(details.getAllPickupMakeComboInfo()));
            }
        }

        /// <summary>
        /// Builds the server record the upsert tests send: image 20, which the seed lacks, with tag
        /// 1020, instrument 2 and mic 1. Only the name and the modified date vary between calls.
        /// </summary>
        private static ImageInfo_G3 ServerImage(string name, DateTime modified)
        {
            return new ImageInfo_G3
            {
                ImageID = 20, Instrument_ID = 2, Pickup_ID = 1, Mic_ID = 1, MicDistance = "3 in", ImageTypeID = 1,
                Rec_Date = new DateTime(2020, 1, 1), DateLastModified = modified, SecurityLevelID = 0,
                ImageData64 = Convert.ToBase64String(new byte[30]), ImageName = name, TagId = 1020, Preamp = "Tube A"
            };
        }

        [Fact]
        public void PublicImages_FetchDatesAndUpsert()
        {
            using (SeededDatabase db = new SeededDatabase())
            {
                PublicImages images = new PublicImages();
                // A user whose date was never recorded gets 1900-01-01.
                Assert.Equal(new DateTime(1900, 1, 1), images.GetPublicImagesDate("ann"));
                images.UpdatePublicImagesDate("ann", new DateTime(2020, 5, 6, 7, 8, 9));
                // The second update replaces the first row for "ann" rather than adding another,
                // and the lookup by "ANN" finds it regardless of case.
                images.UpdatePublicImagesDate("ann", new DateTime(2021, 5, 6, 7, 8, 9));
                Assert.Equal(new DateTime(2021, 5, 6, 7, 8, 9), images.GetPublicImagesDate("ANN"));
                Assert.Equal(new DateTime(1900, 1, 1), images.GetPublicImagesDate("bob"));
                // Public and custom fetch dates are kept apart, so the public date just stored
                // leaves the custom date at its default.
                Assert.Equal(new DateTime(1900, 1, 1), new CustomImages().GetCustomImagesDate("ann"));

                // Inserted when missing; replaced only when modified after it was recorded.
                images.UpsertPublicImage(ServerImage("First", new DateTime(2020, 1, 1)));
                // The same modified date counts as not newer, so "Same date" does not replace
                // "First".
                images.UpsertPublicImage(ServerImage("Same date", new DateTime(2020, 1, 1)));
                Assert.Equal("First", db.Sqlite("SELECT ImageName FROM tbl_Image WHERE ImageID = 20;"));
                images.UpsertPublicImage(ServerImage("Newer", new DateTime(2021, 1, 1)));
                Assert.Equal("Newer|1020", db.Sqlite("SELECT ImageName, TagId FROM tbl_Image WHERE ImageID = 20;"));
                ImageQuery query = new ImageQuery();
                Assert.Equal(20, query.getImageIDByTag(1020UL));
                // Instrument 2 and mic 1 of the seed give this description for the upserted image.
                Assert.Equal("Harwood OM-1 - Norell KM-84", query.getImageDesc(20));
            }
        }

        [Fact]
        public void CustomImages_FetchDatesAndUpsert()
        {
            using (SeededDatabase db = new SeededDatabase())
            {
                CustomImages images = new CustomImages();
                images.UpdateCustomImagesDate("ann", new DateTime(2022, 1, 2));
                Assert.Equal(new DateTime(2022, 1, 2), images.GetCustomImagesDate("ann"));
                Assert.Equal(new DateTime(1900, 1, 1), new PublicImages().GetPublicImagesDate("ann"));

                CustomImage custom = new CustomImage { UserImage_ID = 5, userID = 1, ImageInfo = ServerImage("Mine", DateTime.Now) };
                images.UpsertCustomImage(custom, DateTime.Now);
                // Upserting the same image twice stores it once; a duplicate row would make 20
                // appear twice in the custom grid.
                images.UpsertCustomImage(custom, DateTime.Now);
                Assert.Equal(new[] { 9, 20 }, Ids(new FilterQuery().DefaultGridCustomInfo()));
                // An image already stored takes the changed user.
                custom.userID = 2;
                images.UpsertCustomImage(custom, DateTime.Now);
                // The three columns come back joined by "|": UserImage_ID 5, the changed user 2,
                // and image 20.
                Assert.Equal("5|2|20", db.Sqlite("SELECT * FROM tbl_UserImage WHERE UserImage_ID = 5;"));
            }
        }
    }
}

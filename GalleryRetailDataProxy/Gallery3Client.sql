-- Gallery3Client.fdb: the local library database's schema and seed, as the installer laid it
-- down. SQLite SQL; the program reaches the file through the OleDb stand-in (stubs/OleDb).
-- Create the file with:  sqlite3 Gallery3Client.fdb < Gallery3Client.sql
-- Text columns compare without regard to case, as Jet's do.

CREATE TABLE tbl_Config (ConfigID INTEGER PRIMARY KEY, ImageWriteWarn INT NULL, MinBayesDisplay INT NULL,
    SavePassword INT NULL, UserName TEXT COLLATE NOCASE, userPassword TEXT);
CREATE TABLE tbl_Device (DeviceID INTEGER PRIMARY KEY, DeviceName TEXT COLLATE NOCASE, Slots INT);
CREATE TABLE tbl_ImageSet (Id INTEGER PRIMARY KEY AUTOINCREMENT, DeviceID INT, ImageSetName TEXT COLLATE NOCASE, ImageID INT);
CREATE TABLE tbl_DefaultLib (Id INTEGER PRIMARY KEY, DeviceID INT, SlotNum INT, ImageID INT);
CREATE TABLE tbl_User (UserName TEXT COLLATE NOCASE, password TEXT);
CREATE TABLE tbl_Manufacturer (ManufacturerID INTEGER PRIMARY KEY, Name TEXT COLLATE NOCASE);
CREATE TABLE tbl_InstrumentType (InstrumentTypeID INTEGER PRIMARY KEY, Name TEXT COLLATE NOCASE);
CREATE TABLE tbl_InstrumentStyle (StyleID INTEGER PRIMARY KEY, style TEXT COLLATE NOCASE);
CREATE TABLE tbl_Wood (woodID INTEGER PRIMARY KEY, wood TEXT COLLATE NOCASE);
CREATE TABLE tbl_Instrument (InstrumentID INTEGER PRIMARY KEY, InstrumentName TEXT COLLATE NOCASE, Model TEXT COLLATE NOCASE,
    ManufacturerID INT, Instrument_TypeID INT, StyleID INT, TopWoodID INT, BackWoodID INT);
CREATE TABLE tbl_Microphone (MicrophoneID INTEGER PRIMARY KEY, ManufacturerID INT, Model TEXT COLLATE NOCASE);
CREATE TABLE tbl_Pickup (PickupID INTEGER PRIMARY KEY, ManufacturerID INT, Model TEXT COLLATE NOCASE);
CREATE TABLE tbl_Image (ImageID INTEGER PRIMARY KEY, Instrument_ID INT, Pickup_ID INT, Mic_ID INT,
    MicDistance TEXT COLLATE NOCASE, Rec_Date DATETIME, ImageTypeID INT, Notes TEXT, SecurityLevelID INT,
    DateLastModified DATETIME, ImageData BLOB, ImageName TEXT COLLATE NOCASE, TagId TEXT, Preamp TEXT COLLATE NOCASE);
CREATE TABLE tbl_UserImage (UserImage_ID INTEGER PRIMARY KEY, userID INT, imageID INT);
-- The dates of each user's last fetch from the image server; the row named '' stands for a
-- user who has not fetched yet.
CREATE TABLE tbl_FetchDate (UserName TEXT PRIMARY KEY COLLATE NOCASE,
    PublicImagesDate DATETIME DEFAULT '1900-01-01 00:00:00', CustomImagesDate DATETIME DEFAULT '1900-01-01 00:00:00');
-- Saved queries, by name, run with CommandType.StoredProcedure and positional parameters.
CREATE TABLE MSysQueries (Name TEXT PRIMARY KEY COLLATE NOCASE, SQL TEXT);

INSERT INTO tbl_Config VALUES (1, 1, 0, 0, NULL, NULL);
-- Every unit type that holds images, under the name the program looks it up by (Chili as "Aura Sixteen").
INSERT INTO tbl_Device (DeviceID, DeviceName, Slots) VALUES
  (1, 'AuraPro', 4),
  (2, 'Aura Sixteen', 16),
  (3, 'Onboard3', 6),
  (4, 'Aura Spectrum', 128),
  (5, 'Onboard', 6),
  (6, 'ChiliJD', 16),
  (7, 'AuraIC', 4),
  (8, 'AuraIC2', 8),
  (9, 'AuraVT', 1),
  (10, 'VTRetro', 2),
  (11, 'AuraVTBlend', 1),
  (12, 'Ellipse', 4),
  (13, 'Viper', 4),
  (14, 'TelravanIC', 4),
  (15, 'TelravanICST', 4),
  (16, 'Fission Bass', 6),
  (17, 'F1 Aura Plus', 9),
  (18, 'F1 Knob Based Aura', 9),
  (19, 'F1 Aura Retro', 18),
  (20, 'JalvavikModernJazz', 8),
  (21, 'JalvavikModernStrat', 8),
  (22, 'JalvavikModernTele', 8),
  (23, 'JalvavikModernEnsenadaJazz', 8),
  (24, 'JalvavikModernEnsenadaTele', 8),
  (25, 'AuraVTBlendMAP', 1),
  (26, 'AuraVTERetroMAP', 2),
  (27, 'AuraVTEnhanceMAP', 1);
-- Factory defaults: the empty-slot image 559 in every slot (Ids 1-20 for devices 1 and 2, as populate_tbl_DefaultLib writes them).
WITH RECURSIVE slot(n) AS (SELECT 0 UNION ALL SELECT n + 1 FROM slot WHERE n < 127)
INSERT INTO tbl_DefaultLib (DeviceID, SlotNum, ImageID)
  SELECT DeviceID, n, 559 FROM tbl_Device JOIN slot ON n < Slots ORDER BY DeviceID, n;
INSERT INTO tbl_Manufacturer VALUES (1, 'Harwood'), (2, 'Belden'), (3, 'Corvan'), (4, 'Norell'), (5, 'Aktiv'), (6, 'Pickwell');
INSERT INTO tbl_InstrumentType VALUES (1, 'Acoustic Guitar'), (2, 'Acoustic Bass'), (3, 'Mandolin');
INSERT INTO tbl_InstrumentStyle VALUES (1, 'Dreadnought'), (2, 'Jumbo'), (3, 'Orchestra Model'), (4, 'Parlor'), (5, 'A-Style');
INSERT INTO tbl_Wood VALUES (1, 'Spruce'), (2, 'Cedar'), (3, 'Rosewood'), (4, 'Mahogany'), (5, 'Maple');
-- InstrumentID, InstrumentName, Model, ManufacturerID, Instrument_TypeID, StyleID, TopWoodID, BackWoodID
INSERT INTO tbl_Instrument VALUES
  (1, 'Harwood D-28R', 'D-28R', 1, 1, 1, 1, 3),
  (2, 'Harwood OM-1', 'OM-1', 1, 1, 3, 1, 4),
  (3, 'Belden J-45', 'J-45', 2, 1, 2, 1, 4),
  (4, 'Belden SJ-200', 'SJ-200', 2, 1, 2, 1, 5),
  (5, 'Corvan P-12', 'P-12', 3, 1, 4, 2, 4),
  (6, 'Corvan AB-5', 'AB-5', 3, 2, 1, 1, 5),
  (7, 'Harwood M-3', 'M-3', 1, 3, 5, 1, 5);
INSERT INTO tbl_Microphone VALUES (1, 4, 'KM-84'), (2, 4, 'U-87'), (3, 5, 'C-414');
INSERT INTO tbl_Pickup VALUES (1, 6, 'Piezo UST'), (2, 6, 'Soundhole SH');
-- Library images (ImageTypeID 1), a custom image (2) of user 1, and the empty-slot image 559 (0).
-- ImageID, Instrument_ID, Pickup_ID, Mic_ID, MicDistance, Rec_Date, ImageTypeID, Notes, SecurityLevelID,
-- DateLastModified, ImageData (display name, then filter data), ImageName, TagId, Preamp
INSERT INTO tbl_Image VALUES
  (1, 1, 1, 1, '6 in', '2009-03-01 10:00:00', 1, NULL, 0, '2009-03-01 10:00:00',
   X'486172776F6F6420442D323852204B4D2D3834000000000025303B46515C67727D88939EA9B4BFCAD5E0EBF6010C17222D38434E59646F7A85909BA6B1BCC7D2', 'Harwood D-28R KM-84', '1001', 'Tube A'),
  (2, 1, 1, 3, '12 in', '2009-03-02 10:00:00', 1, NULL, 0, '2009-03-02 10:00:00',
   X'486172776F6F6420442D32385220432D34313400000000004A55606B76818C97A2ADB8C3CED9E4EFFA05101B26313C47525D68737E89949FAAB5C0CBD6E1ECF7', 'Harwood D-28R C-414', '1002', 'Tube A'),
  (3, 2, 2, 2, '6 in', '2009-03-03 10:00:00', 1, NULL, 0, '2009-03-03 10:00:00',
   X'486172776F6F64204F4D2D3120552D3837000000000000006F7A85909BA6B1BCC7D2DDE8F3FE09141F2A35404B56616C77828D98A3AEB9C4CFDAE5F0FB06111C', 'Harwood OM-1 U-87', '1003', 'Solid B'),
  (4, 3, 1, 1, '8 in', '2009-03-04 10:00:00', 1, NULL, 0, '2009-03-04 10:00:00',
   X'42656C64656E204A2D3435204B4D2D383400000000000000949FAAB5C0CBD6E1ECF7020D18232E39444F5A65707B86919CA7B2BDC8D3DEE9F4FF0A15202B3641', 'Belden J-45 KM-84', '1004', 'Tube A'),
  (5, 4, 2, 3, '12 in', '2009-03-05 10:00:00', 1, NULL, 0, '2009-03-05 10:00:00',
   X'42656C64656E20534A2D32303020432D3431340000000000B9C4CFDAE5F0FB06111C27323D48535E69747F8A95A0ABB6C1CCD7E2EDF8030E19242F3A45505B66', 'Belden SJ-200 C-414', '1005', 'Solid B'),
  (6, 5, 1, 2, '6 in', '2009-03-06 10:00:00', 1, NULL, 0, '2009-03-06 10:00:00',
   X'436F7276616E20502D313220552D38370000000000000000DEE9F4FF0A15202B36414C57626D78838E99A4AFBAC5D0DBE6F1FC07121D28333E49545F6A75808B', 'Corvan P-12 U-87', '1006', 'Tube A'),
  (7, 6, 2, 1, '8 in', '2009-03-07 10:00:00', 1, NULL, 0, '2009-03-07 10:00:00',
   X'436F7276616E2041422D35204B4D2D383400000000000000030E19242F3A45505B66717C87929DA8B3BEC9D4DFEAF5000B16212C37424D58636E79848F9AA5B0', 'Corvan AB-5 KM-84', '1007', 'Solid B'),
  (8, 7, 1, 3, '6 in', '2009-03-08 10:00:00', 1, NULL, 0, '2009-03-08 10:00:00',
   X'486172776F6F64204D2D3320432D3431340000000000000028333E49545F6A75808B96A1ACB7C2CDD8E3EEF9040F1A25303B46515C67727D88939EA9B4BFCAD5', 'Harwood M-3 C-414', '1008', 'Tube A'),
  (9, 3, 2, 2, '8 in', '2009-04-01 10:00:00', 2, 'Custom order', 1, '2009-04-01 10:00:00',
   X'42656C64656E204A2D343520637573746F6D0000000000004D58636E79848F9AA5B0BBC6D1DCE7F2FD08131E29343F4A55606B76818C97A2ADB8C3CED9E4EFFA', 'Belden J-45 U-87 custom', '1009', 'Solid B'),
  (559, NULL, NULL, NULL, NULL, '2009-01-01 00:00:00', 0, 'Empty slot', 0, '2009-01-01 00:00:00',
   X'456D70747900000000000000000000000000000000000000000B16212C37424D58636E79848F9AA5B0BBC6D1DCE7F2FD08131E29343F4A55606B76818C97A2AD', 'Empty', '0', NULL);
INSERT INTO tbl_UserImage VALUES (1, 1, 9);
INSERT INTO tbl_FetchDate (UserName) VALUES ('');
-- Saved sets: (AuraPro) Stage and (Onboard3) Studio; each set's rows have consecutive Ids.
INSERT INTO tbl_ImageSet (DeviceID, ImageSetName, ImageID) VALUES
  (1, 'Stage', 1), (1, 'Stage', 4), (1, 'Stage', 559), (1, 'Stage', 6),
  (3, 'Studio', 2), (3, 'Studio', 3), (3, 'Studio', 5), (3, 'Studio', 7), (3, 'Studio', 8), (3, 'Studio', 559);
INSERT INTO MSysQueries (Name, SQL) VALUES
  ('GetImageInfo',
   'SELECT tbl_Instrument.InstrumentName, tbl_Manufacturer.Name, tbl_Microphone.Model FROM tbl_Instrument, tbl_Microphone INNER JOIN tbl_Manufacturer ON tbl_Microphone.ManufacturerID = tbl_Manufacturer.ManufacturerID WHERE tbl_Instrument.InstrumentID = ? AND tbl_Microphone.MicrophoneID = ?'),
  ('GetPublicImagesDate',
   'SELECT TOP 1 PublicImagesDate FROM tbl_FetchDate WHERE UserName = ? OR UserName = '''' ORDER BY UserName DESC'),
  ('UpdatePublicImagesDate',
   'INSERT INTO tbl_FetchDate (UserName, PublicImagesDate) VALUES (?, ?) ON CONFLICT (UserName) DO UPDATE SET PublicImagesDate = excluded.PublicImagesDate'),
  ('CountPublicImages',
   'SELECT COUNT(*) FROM tbl_Image WHERE ImageID = ?'),
  ('GetCustomImagesDate',
   'SELECT TOP 1 CustomImagesDate FROM tbl_FetchDate WHERE UserName = ? OR UserName = '''' ORDER BY UserName DESC'),
  ('UpdateCustomImagesDate',
   'INSERT INTO tbl_FetchDate (UserName, CustomImagesDate) VALUES (?, ?) ON CONFLICT (UserName) DO UPDATE SET CustomImagesDate = excluded.CustomImagesDate'),
  ('CountCustomImages',
   'SELECT COUNT(*) FROM tbl_UserImage WHERE UserImage_ID = ?');

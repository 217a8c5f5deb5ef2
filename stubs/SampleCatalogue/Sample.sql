-- Stand-in for a manufacturer's catalogue database: a small sample catalogue of the made-up
-- manufacturer Zenlevex, in English (1033) and German (1031). The files it names lie beside it.

INSERT INTO Hierarchy (HierarchyID, PreviousID, [Text], [Level], [Order], AdditionalInformation, [Description], [FileName]) VALUES
(1, 0, 'Zenlevex', 1, 1, '', 'All luminaires', ''),
(2, 1, 'Indoor', 2, 1, '', 'Luminaires for rooms and halls', ''),
(3, 1, 'Outdoor', 2, 2, '', 'Luminaires for facades, paths and gardens', ''),
(4, 2, 'Downlights', 3, 1, '', 'Recessed and surface-mounted downlights', 'Downlights.png'),
(5, 2, 'Linear luminaires', 3, 2, '', 'Linear luminaires for fluorescent lamps', 'Linear.png'),
(6, 3, 'Wall luminaires', 3, 1, '', 'Wall luminaires for facades', ''),
(7, 3, 'Bollards', 3, 2, '', 'Bollards for paths', '');

INSERT INTO PossibleHierarchy (HierarchyID, ArticleID) VALUES
(4, 101), (4, 102), (5, 103), (5, 104), (6, 105), (7, 106);

-- Families: 1 Aura, 2 Linea, 3 Terra; one assortment.
INSERT INTO Product (ArticleID, FamilyID, AssortmentID) VALUES
(101, 1, 1), (102, 1, 1), (103, 2, 1), (104, 2, 1), (105, 3, 1), (106, 3, 1);

INSERT INTO ProductText (ArticleID, LangID, ArticleNo, ArticleName, OrderNo, [Description], AdvertisementText) VALUES
(101, 1033, 'DL-100', 'Aura downlight 1 x LED', '4100100', 'Recessed downlight with one LED module, 1100 lm, white housing.', ''),
(101, 1031, 'DL-100', 'Aura Downlight 1 x LED', '4100100', 'Einbau-Downlight mit einem LED-Modul, 1100 lm, weißes Gehäuse.', ''),
(102, 1033, 'DL-200', 'Aura downlight 2 x LED', '4100200', 'Recessed downlight with two LED modules, 2200 lm, wide beam.', ''),
(102, 1031, 'DL-200', 'Aura Downlight 2 x LED', '4100200', 'Einbau-Downlight mit zwei LED-Modulen, 2200 lm, breitstrahlend.', ''),
(103, 1033, 'LN-1500', 'Linea 1 x T5 28 W', '4200100', 'Surface-mounted linear luminaire for one T5 lamp.', ''),
(103, 1031, 'LN-1500', 'Linea 1 x T5 28 W', '4200100', 'Anbau-Lichtband für eine T5-Lampe.', ''),
(104, 1033, 'LN-1500-2', 'Linea 2 x T5 28 W', '4200200', 'Surface-mounted linear luminaire for two T5 lamps.', ''),
(104, 1031, 'LN-1500-2', 'Linea 2 x T5 28 W', '4200200', 'Anbau-Lichtband für zwei T5-Lampen.', ''),
(105, 1033, 'WL-30', 'Terra wall luminaire', '4300100', 'Wall luminaire with one LED module, light up and down.', ''),
(105, 1031, 'WL-30', 'Terra Wandleuchte', '4300100', 'Wandleuchte mit einem LED-Modul, Licht nach oben und unten.', ''),
(106, 1033, 'BL-80', 'Terra bollard 3 x LED', '4300200', 'Bollard, 80 cm high, with three LED modules.', ''),
(106, 1031, 'BL-80', 'Terra Poller 3 x LED', '4300200', 'Poller, 80 cm hoch, mit drei LED-Modulen.', '');

-- 1 mounting instructions, 2 product link, 3 data sheet: files under the data directory.
INSERT INTO PossibleProductUserProperties (ArticleID, UserPropertyID, LangID, [Value]) VALUES
(101, 1, 1033, 'Documents/DL-mounting.txt'), (101, 1, 1031, 'Documents/DL-mounting.txt'),
(101, 2, 1033, 'https://www.zenlevex.example/en/dl-100'), (101, 2, 1031, 'https://www.zenlevex.example/de/dl-100'),
(101, 3, 1033, 'Documents/DL-100-datasheet.txt'), (101, 3, 1031, 'Documents/DL-100-datasheet.txt'),
(102, 2, 1033, 'https://www.zenlevex.example/en/dl-200'), (102, 2, 1031, 'https://www.zenlevex.example/de/dl-200'),
(102, 3, 1033, 'Documents/DL-200-datasheet.txt'), (102, 3, 1031, 'Documents/DL-200-datasheet.txt'),
(103, 3, 1033, 'Documents/LN-1500-datasheet.txt'), (103, 3, 1031, 'Documents/LN-1500-datasheet.txt');

INSERT INTO Picture (ArticleID, [Filename]) VALUES
(101, 'DL-100.png'), (102, 'DL-200.png'), (103, 'LN-1500.png'), (104, 'LN-1500.png'), (106, 'BL-80.png');

INSERT INTO DataItem (DataItemID, ArticleID) VALUES (1, 101), (2, 102), (3, 103), (4, 104), (5, 105), (6, 106);
INSERT INTO LightEmittingObj (LightEmittingObjID, DataItemID, [Filename]) VALUES
(1, 1, 'DL-100.ldt'), (2, 2, 'DL-200.ldt'), (3, 3, 'LN-1500.ldt'), (4, 4, 'LN-1500-2.ldt'), (5, 5, 'WL-30.ldt'), (6, 6, 'BL-80.ldt');

INSERT INTO Family (FamilyID, LangID, [Text]) VALUES
(1, 1033, 'Aura'), (1, 1031, 'Aura'), (2, 1033, 'Linea'), (2, 1031, 'Linea'), (3, 1033, 'Terra'), (3, 1031, 'Terra');
INSERT INTO Assortment (AssortmentID, LangID, [Text]) VALUES (1, 1033, 'Standard'), (1, 1031, 'Standard');
INSERT INTO MountingType (MountingTypeID, LangID, [Text]) VALUES
(1, 1033, 'Recessed'), (1, 1031, 'Einbau'), (2, 1033, 'Surface'), (2, 1031, 'Anbau'),
(3, 1033, 'Wall'), (3, 1031, 'Wand'), (4, 1033, 'Floor'), (4, 1031, 'Boden');
INSERT INTO PossibleMountingTypes (ArticleID, MountingTypeID) VALUES
(101, 1), (102, 1), (102, 2), (103, 2), (104, 2), (105, 3), (106, 4);

-- Lamps: LED and T5 28 W, in sets of one, two or three.
INSERT INTO LampName (LampNameID, LangID, [Text]) VALUES (1, 1033, 'LED'), (1, 1031, 'LED'), (2, 1033, 'T5 28 W'), (2, 1031, 'T5 28 W');
INSERT INTO LampData (LampDataID, LampNameID) VALUES (1, 1), (2, 2);
INSERT INTO StdEquipment (StdEquipmentID, LampDataID, NrLamps) VALUES (1, 1, 1), (2, 1, 2), (3, 1, 3), (4, 2, 1), (5, 2, 2);
INSERT INTO PossibleEquipment (LightEmittingObjID, StdEquipmentID) VALUES (1, 1), (2, 2), (3, 4), (4, 5), (5, 1), (6, 3);

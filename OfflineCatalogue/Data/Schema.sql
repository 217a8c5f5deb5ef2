-- The catalogue database: every table and column that ProductDataAccess and ResourceDataAccess read.
-- Texts are kept per language (LangID, an LCID such as 1033 or 1031).

CREATE TABLE Hierarchy (HierarchyID INTEGER PRIMARY KEY, PreviousID INTEGER, [Text] TEXT, [Level] INTEGER, [Order] INTEGER, AdditionalInformation TEXT, [Description] TEXT, [FileName] TEXT);
CREATE TABLE PossibleHierarchy (HierarchyID INTEGER, ArticleID INTEGER);

CREATE TABLE Product (ArticleID INTEGER PRIMARY KEY, FamilyID INTEGER, AssortmentID INTEGER);
CREATE TABLE ProductText (ArticleID INTEGER, LangID INTEGER, ArticleNo TEXT, ArticleName TEXT, OrderNo TEXT, [Description] TEXT, AdvertisementText TEXT);
-- UserPropertyID 1: mounting instructions, 2: product link, 3: data sheet.
CREATE TABLE PossibleProductUserProperties (ArticleID INTEGER, UserPropertyID INTEGER, LangID INTEGER, [Value] TEXT);
CREATE TABLE Picture (ArticleID INTEGER, [Filename] TEXT);

CREATE TABLE DataItem (DataItemID INTEGER PRIMARY KEY, ArticleID INTEGER);
CREATE TABLE LightEmittingObj (LightEmittingObjID INTEGER PRIMARY KEY, DataItemID INTEGER, [Filename] TEXT);

CREATE TABLE Family (FamilyID INTEGER, LangID INTEGER, [Text] TEXT);
CREATE TABLE Assortment (AssortmentID INTEGER, LangID INTEGER, [Text] TEXT);
CREATE TABLE MountingType (MountingTypeID INTEGER, LangID INTEGER, [Text] TEXT);
CREATE TABLE PossibleMountingTypes (ArticleID INTEGER, MountingTypeID INTEGER);
CREATE TABLE PossibleEquipment (LightEmittingObjID INTEGER, StdEquipmentID INTEGER);
CREATE TABLE StdEquipment (StdEquipmentID INTEGER PRIMARY KEY, LampDataID INTEGER, NrLamps INTEGER);
CREATE TABLE LampData (LampDataID INTEGER PRIMARY KEY, LampNameID INTEGER);
CREATE TABLE LampName (LampNameID INTEGER, LangID INTEGER, [Text] TEXT);

CREATE TABLE Texts (Identifier TEXT, LangID INTEGER, [Text] TEXT);
CREATE TABLE Colors (ColorName TEXT PRIMARY KEY, ColorVal TEXT);

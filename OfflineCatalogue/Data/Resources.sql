-- The program's texts in English (1033) and German (1031), and its colours (HTML notation).

INSERT INTO Texts (Identifier, LangID, [Text]) VALUES
('LabelBack', 1033, 'back >'), ('LabelBack', 1031, 'zurück >'),
('LabelCatalogueSearch', 1033, 'LUMINAIRE SELECTION'), ('LabelCatalogueSearch', 1031, 'LEUCHTENAUSWAHL'),
('LabelDataSheet', 1033, 'Data sheet'), ('LabelDataSheet', 1031, 'Datenblatt'),
('LabelExtendedSearch', 1033, 'EXTENDED SELECTION'), ('LabelExtendedSearch', 1031, 'ERWEITERTE AUSWAHL'),
('LabelMountingInstructions', 1033, 'Mounting instructions'), ('LabelMountingInstructions', 1031, 'Montageanleitung'),
('LabelNoProductsFound', 1033, 'No products found.'), ('LabelNoProductsFound', 1031, 'Keine Produkte gefunden.'),
('LabelProductLink', 1033, 'Product on the web'), ('LabelProductLink', 1031, 'Produkt im Internet'),
('LabelQuickSearch', 1033, 'Article number'), ('LabelQuickSearch', 1031, 'Artikelnummer'),
('LabelResetSearch', 1033, 'Reset selection'), ('LabelResetSearch', 1031, 'Auswahl zurücksetzen'),
('LabelSend', 1033, 'send >'), ('LabelSend', 1031, 'senden >'),
('LabelVersion', 1033, 'Offline catalogue 1.0'), ('LabelVersion', 1031, 'Offline-Katalog 1.0'),
('SearchFamily', 1033, 'Family'), ('SearchFamily', 1031, 'Familie'),
('SearchLamp', 1033, 'Lamp'), ('SearchLamp', 1031, 'Leuchtmittel'),
('SearchLampCount', 1033, 'Number of lamps'), ('SearchLampCount', 1031, 'Anzahl Leuchtmittel'),
('SearchMountingType', 1033, 'Mounting'), ('SearchMountingType', 1031, 'Montageart'),
('UrlZenlevex', 1033, 'https://www.zenlevex.example/en'), ('UrlZenlevex', 1031, 'https://www.zenlevex.example/de');

INSERT INTO Colors (ColorName, ColorVal) VALUES
('Border', '#B4B4B4'),
('BackgroundHeader', '#FFFFFF'),
('BackgroundHierarchy', '#F2F2F2'),
('BackgroundMain', '#FFFFFF'),
('FontActive', '#43A4C7'),
('FontHeaderInActive', '#999999'),
('FontHierarchy', '#333333'),
('FontLabel', '#C8C8C8'),
('FontNoProductsFound', '#C0392B'),
('SelectionBackColour', '#D5EBF3'),
('Selector', '#E6F3F8');

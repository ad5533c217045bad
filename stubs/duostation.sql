-- Stand-in for the DuoSTATION SQL Server database: the tables as DuoSTATIONContext maps them
-- for SQLite, and sample rows. The start command and the tests build their database from it.
CREATE TABLE "CaseContacts" (
    "CaseContactId" INTEGER NOT NULL CONSTRAINT "PK_CaseContacts" PRIMARY KEY AUTOINCREMENT,
    "CaseId" INTEGER NOT NULL,
    "CaseContactName" TEXT NULL,
    "CaseContactRole" INTEGER NULL,
    "CaseContactGroup" TEXT NULL
);
CREATE TABLE "CaseDevices" (
    "CaseDeviceId" INTEGER NOT NULL CONSTRAINT "PK_CaseDevices" PRIMARY KEY AUTOINCREMENT,
    "CaseId" INTEGER NOT NULL,
    "CaseDeviceInventoryId" TEXT NULL,
    "CaseDeviceName" TEXT NULL,
    "CaseDeviceGroup" TEXT NULL
);
CREATE TABLE "CaseEvents" (
    "CaseEventId" INTEGER NOT NULL CONSTRAINT "PK_CaseEvents" PRIMARY KEY AUTOINCREMENT,
    "CaseId" INTEGER NOT NULL,
    "CaseEventText" TEXT NULL,
    "CaseEventCreatedUser" TEXT NULL,
    "CaseEventCreatedDate" TEXT NULL,
    "CaseEventTime" REAL NULL,
    "CaseEventType" INTEGER NULL,
    "CaseEventStatus" INTEGER NULL,
    "CaseEventWeb" INTEGER NULL
);
CREATE TABLE "CaseGroups" (
    "CaseGroupId" INTEGER NOT NULL CONSTRAINT "PK_CaseGroups" PRIMARY KEY AUTOINCREMENT,
    "CaseGroupName" TEXT NULL
);
CREATE TABLE "CaseItems" (
    "CaseItemId" INTEGER NOT NULL CONSTRAINT "PK_CaseItems" PRIMARY KEY AUTOINCREMENT,
    "CaseId" INTEGER NOT NULL,
    "CaseItemNumber" TEXT NULL,
    "CaseItemName" TEXT NULL,
    "CaseItemDescription" TEXT NULL,
    "CaseItemCount" INTEGER NULL,
    "CaseItemPrice" REAL NOT NULL,
    "CaseItemNeedsApproval" INTEGER NOT NULL,
    "CaseItemDate" TEXT NULL
);
CREATE TABLE "Cases" (
    "CaseId" INTEGER NOT NULL CONSTRAINT "PK_Cases" PRIMARY KEY AUTOINCREMENT,
    "CaseUniqueId" TEXT NOT NULL,
    "CaseName" TEXT NULL,
    "CaseDescription" TEXT NULL,
    "CaseNotes" TEXT NULL,
    "CaseAssignedTo" TEXT NULL,
    "CaseReportedBy" TEXT NULL,
    "CaseCreatedUser" TEXT NULL,
    "CaseCreatedDate" TEXT NULL,
    "CaseReportedDate" TEXT NULL,
    "CaseChangedDate" TEXT NULL,
    "CaseCalcDate" TEXT NULL,
    "CaseCalcTime" REAL NULL,
    "CaseNotify" INTEGER NULL,
    "CaseDebit" INTEGER NULL,
    "CaseExternalNumber" TEXT NULL,
    "CaseType" INTEGER NULL,
    "CaseStatus" INTEGER NULL,
    "CasePriority" INTEGER NULL,
    "CaseServiceId" TEXT NULL,
    "CaseGroupId" INTEGER NULL,
    "CaseCategory1" INTEGER NULL,
    "CaseCategory2" INTEGER NULL,
    "CaseCategory3" INTEGER NULL,
    "CaseCustomerId" TEXT NULL,
    "CaseArchived" INTEGER NOT NULL,
    "CaseServiceLevelUpdate" INTEGER NULL,
    "CaseIsTemplate" INTEGER NULL
);
CREATE TABLE "CategoriesLevel1" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_CategoriesLevel1" PRIMARY KEY AUTOINCREMENT,
    "Code" INTEGER NULL,
    "Name" TEXT NULL
);
CREATE TABLE "CategoriesLevel2" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_CategoriesLevel2" PRIMARY KEY AUTOINCREMENT,
    "Category1" INTEGER NULL,
    "Code" INTEGER NULL,
    "Name" TEXT NULL
);
CREATE TABLE "CategoriesLevel3" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_CategoriesLevel3" PRIMARY KEY AUTOINCREMENT,
    "Category1" INTEGER NULL,
    "Category2" INTEGER NULL,
    "Code" INTEGER NULL,
    "Name" TEXT NULL
);
CREATE TABLE "ChangeLogCases" (
    "ChangeLogCaseId" INTEGER NOT NULL CONSTRAINT "PK_ChangeLogCases" PRIMARY KEY AUTOINCREMENT,
    "ChangeLogCaseCaseId" INTEGER NOT NULL,
    "ChangeLogCaseUserName" TEXT NULL,
    "ChangeLogCaseDate" TEXT NOT NULL,
    "ChangeLogCaseAction" INTEGER NOT NULL
);
CREATE TABLE "Customers" (
    "CustomerId" TEXT NOT NULL CONSTRAINT "PK_Customers" PRIMARY KEY,
    "CustomerParentId" TEXT NULL,
    "CustomerName" TEXT NULL,
    "CustomerType" INTEGER NULL
);
CREATE TABLE "Debits" (
    "DebitId" TEXT NOT NULL CONSTRAINT "PK_Debits" PRIMARY KEY,
    "DebitName" TEXT NULL,
    "DebitAmount" REAL NULL,
    "DebitType" INTEGER NULL
);
CREATE TABLE "DocLinks" (
    "DocLinkId" INTEGER NOT NULL CONSTRAINT "PK_DocLinks" PRIMARY KEY AUTOINCREMENT,
    "DocLinkDocumentId" TEXT NOT NULL,
    "DocLinkLinkId" TEXT NOT NULL
);
CREATE TABLE "Documents" (
    "DocumentId" TEXT NOT NULL CONSTRAINT "PK_Documents" PRIMARY KEY,
    "DocumentName" TEXT NULL,
    "DocumentPath" TEXT NULL
);
CREATE TABLE "Infos" (
    "InfoId" INTEGER NOT NULL CONSTRAINT "PK_Infos" PRIMARY KEY AUTOINCREMENT,
    "InfoUniqueId" TEXT NOT NULL,
    "InfoType" INTEGER NULL,
    "InfoTitle" TEXT NULL,
    "InfoText" TEXT NULL,
    "InfoSolution" TEXT NULL,
    "InfoTime" TEXT NULL,
    "InfoExpires" TEXT NULL,
    "InfoLangId" TEXT NULL,
    "InfoCategory1" INTEGER NULL,
    "InfoCategory2" INTEGER NULL,
    "InfoCategory3" INTEGER NULL,
    "InfoVisibility" INTEGER NULL,
    "InfoRatingValue" REAL NULL,
    "InfoRatingCount" INTEGER NULL
);
CREATE TABLE "Inventories" (
    "InventoryId" TEXT NOT NULL CONSTRAINT "PK_Inventories" PRIMARY KEY,
    "InventoryName" TEXT NULL,
    "InventoryType" INTEGER NOT NULL,
    "InventoryDescription" TEXT NULL,
    "InventorySerialNumber" TEXT NULL,
    "InventoryManufacturer" TEXT NULL,
    "InventoryModel" TEXT NULL,
    "InventoryGroup" TEXT NULL,
    "InventorySubgroup" TEXT NULL,
    "InventoryLocation" TEXT NULL,
    "InventorySupplier" TEXT NULL,
    "InventoryUserName" TEXT NULL,
    "InventoryCustomerId" TEXT NULL,
    "InventoryDebitId" TEXT NULL,
    "InventoryDebitActive" INTEGER NULL,
    "InventoryDebitExist" INTEGER NULL,
    "InventoryPurchaseAmount" REAL NULL,
    "InventoryPurchaseDate" TEXT NULL,
    "InventoryWarrantyTo" TEXT NULL
);
CREATE TABLE "Items" (
    "ItemId" TEXT NOT NULL CONSTRAINT "PK_Items" PRIMARY KEY,
    "ItemNumber" TEXT NULL,
    "ItemName" TEXT NULL,
    "ItemDescription" TEXT NULL,
    "ItemPrice" REAL NOT NULL,
    "ItemPriceType" TEXT NULL,
    "ItemWeb" INTEGER NOT NULL,
    "ItemNeedsApproval" INTEGER NOT NULL
);
CREATE TABLE "Itservices" (
    "ItserviceId" TEXT NOT NULL CONSTRAINT "PK_Itservices" PRIMARY KEY,
    "ItserviceName" TEXT NULL,
    "ItserviceDescription" TEXT NULL
);
CREATE TABLE "OS" (
    "Osid" INTEGER NOT NULL CONSTRAINT "PK_OS" PRIMARY KEY AUTOINCREMENT,
    "OsinventoryId" TEXT NOT NULL,
    "Osname" TEXT NULL,
    "OsservicePack" TEXT NULL
);
CREATE TABLE "Services" (
    "ServiceId" TEXT NOT NULL CONSTRAINT "PK_Services" PRIMARY KEY,
    "ServiceInventoryId" TEXT NULL,
    "ServiceName" TEXT NULL
);
CREATE TABLE "Settings" (
    "SettingName" TEXT NOT NULL CONSTRAINT "PK_Settings" PRIMARY KEY,
    "SettingValue" TEXT NULL
);
CREATE TABLE "Softwares" (
    "SoftwareId" INTEGER NOT NULL CONSTRAINT "PK_Softwares" PRIMARY KEY AUTOINCREMENT,
    "SoftwareInventoryId" TEXT NOT NULL,
    "SoftwareName" TEXT NULL,
    "SoftwareVersion" TEXT NULL,
    "SoftwareManufacturer" TEXT NULL
);
CREATE TABLE "SysInfos" (
    "SysInfoId" INTEGER NOT NULL CONSTRAINT "PK_SysInfos" PRIMARY KEY AUTOINCREMENT,
    "SysInfoInventoryId" TEXT NOT NULL,
    "SysInfoGroup" TEXT NULL,
    "SysInfoItem" TEXT NULL,
    "SysInfoProperty" TEXT NULL,
    "SysInfoValue" TEXT NULL
);
CREATE TABLE "Users" (
    "UserId" TEXT NOT NULL CONSTRAINT "PK_Users" PRIMARY KEY,
    "UserLoginName" TEXT NULL,
    "UserGroupName" TEXT NULL,
    "UserFullName" TEXT NULL,
    "UserMail" TEXT NULL,
    "UserTelephone" TEXT NULL,
    "UserMobile" TEXT NULL,
    "UserCompany" TEXT NULL,
    "UserDepartment" TEXT NULL,
    "UserDescription" TEXT NULL,
    "UserCustomerId" TEXT NULL,
    "UserAdministrator" INTEGER NULL,
    "UserHandler" INTEGER NULL,
    "UserDecisionmaker" INTEGER NULL,
    "UserAuthType" TEXT NULL
);

INSERT INTO "Settings" VALUES ('CasePrefix', 'DS');

INSERT INTO "Customers" VALUES
('11111111-0000-0000-0000-000000000001', NULL, 'Duo Kommun', 1),
('11111111-0000-0000-0000-000000000002', '11111111-0000-0000-0000-000000000001', 'IT-avdelningen', 2),
('11111111-0000-0000-0000-000000000003', '11111111-0000-0000-0000-000000000001', 'Skolan', 2);

INSERT INTO "Users" ("UserId", "UserLoginName", "UserGroupName", "UserFullName", "UserMail", "UserTelephone", "UserMobile", "UserCompany", "UserDepartment", "UserDescription", "UserCustomerId", "UserAdministrator", "UserHandler", "UserDecisionmaker", "UserAuthType") VALUES
('22222222-0000-0000-0000-000000000001', 'admin', 'DUO', 'Anna Admin', 'anna@duo.test', '08-100 01', NULL, 'Duo Kommun', 'IT', 'Administrator', '11111111-0000-0000-0000-000000000002', 1, 0, 0, 'DS'),
('22222222-0000-0000-0000-000000000002', 'hanna', 'DUO', 'Hanna Handläggare', 'hanna@duo.test', '08-100 02', '070-200 00 02', 'Duo Kommun', 'IT', 'Handler', '11111111-0000-0000-0000-000000000002', 0, 1, 0, 'DS'),
('22222222-0000-0000-0000-000000000003', 'david', 'DUO', 'David Beslut', 'david@duo.test', '08-100 03', NULL, 'Duo Kommun', 'Skola', 'Decision maker', '11111111-0000-0000-0000-000000000003', 0, 0, 1, 'DS'),
('22222222-0000-0000-0000-000000000004', 'helena', 'DUO', 'Helena Båda', 'helena@duo.test', '08-100 04', NULL, 'Duo Kommun', 'Skola', 'Handler and decision maker', '11111111-0000-0000-0000-000000000003', 0, 1, 1, 'DS'),
('22222222-0000-0000-0000-000000000005', 'ulf', 'DUO', 'Ulf Användare', 'ulf@duo.test', '08-100 05', '070-123 45 67', 'Duo Kommun', 'Skola', 'User', '11111111-0000-0000-0000-000000000003', 0, 0, 0, 'DS'),
('22222222-0000-0000-0000-000000000006', 'adam', 'DUO', 'Adam Katalog', 'adam@duo.test', '08-100 06', NULL, 'Duo Kommun', 'IT', 'Signs in through AD', '11111111-0000-0000-0000-000000000002', 0, 1, 0, 'AD');

INSERT INTO "CaseGroups" VALUES (1, 'Servicedesk'), (2, 'Nätverk');

INSERT INTO "CategoriesLevel1" VALUES (1, 1, 'Hårdvara'), (2, 2, 'Programvara');
INSERT INTO "CategoriesLevel2" VALUES (1, 1, 1, 'Skrivare'), (2, 1, 2, 'Dator'), (3, 2, 1, 'Office');
INSERT INTO "CategoriesLevel3" VALUES (1, 1, 1, 1, 'Toner'), (2, 1, 2, 1, 'Skärm');

INSERT INTO "Cases" ("CaseId", "CaseUniqueId", "CaseName", "CaseDescription", "CaseAssignedTo", "CaseReportedBy", "CaseCreatedUser", "CaseCreatedDate", "CaseReportedDate", "CaseType", "CaseStatus", "CasePriority", "CaseGroupId", "CaseCategory1", "CaseCategory2", "CaseCategory3", "CaseCustomerId", "CaseArchived") VALUES
(1, '55555555-0000-0000-0000-000000000001', 'Skrivaren skriver inte ut', 'Skrivaren på plan 2 blinkar rött, skrivaren tar inte emot jobb.', 'hanna', 'ulf', 'ulf', '2026-11-01 08:30:00', '2026-11-01 08:30:00', 1, 2, 0, 1, 1, 1, 1, '11111111-0000-0000-0000-000000000003', 0),
(2, '55555555-0000-0000-0000-000000000002', 'Ny dator till rektorn', 'Beställning av bärbar dator.', NULL, 'david', 'david', '2026-11-05 10:00:00', '2026-11-05 10:00:00', 2, 0, 0, 1, 1, 2, NULL, '11111111-0000-0000-0000-000000000003', 0),
(3, '55555555-0000-0000-0000-000000000003', 'Nätverket är nere', 'Inget nätverk i hus B.', 'hanna', 'helena', 'helena', '2026-11-10 07:15:00', '2026-11-10 07:15:00', 5, 9, 1, 2, NULL, NULL, NULL, '11111111-0000-0000-0000-000000000002', 0),
(4, '55555555-0000-0000-0000-000000000004', 'Office startar inte', 'Word kraschar vid start.', 'admin', 'ulf', 'ulf', '2026-11-12 13:45:00', '2026-11-12 13:45:00', 1, 6, -1, 1, 2, 1, NULL, '11111111-0000-0000-0000-000000000003', 0),
(5, '55555555-0000-0000-0000-000000000005', 'Gammalt ärende', 'Avslutat och arkiverat.', 'hanna', 'ulf', 'ulf', '2025-01-10 09:00:00', '2025-01-10 09:00:00', 0, 9, 0, 1, NULL, NULL, NULL, '11111111-0000-0000-0000-000000000003', 1);

INSERT INTO "CaseEvents" ("CaseEventId", "CaseId", "CaseEventText", "CaseEventCreatedUser", "CaseEventCreatedDate", "CaseEventTime", "CaseEventType", "CaseEventStatus", "CaseEventWeb") VALUES
(1, 1, 'Ärendet mottaget.', 'hanna', '2026-11-01 09:00:00', 0.5, 1001, 1, 1),
(2, 1, 'Tonern bytt, väntar på test.', 'hanna', '2026-11-02 10:00:00', 1, 1001, 2, 1),
(3, 3, 'Switch omstartad.', 'hanna', '2026-11-10 08:00:00', 2, 1001, 9, 1);

INSERT INTO "Items" VALUES
('66666666-0000-0000-0000-000000000001', 'A-100', 'Bärbar dator', 'Bärbar dator 14 tum', 9995, 'st', 1, 1),
('66666666-0000-0000-0000-000000000002', 'A-200', 'Skärm 24 tum', 'Skärm med USB-C', 1995, 'st', 1, 0),
('66666666-0000-0000-0000-000000000003', 'A-300', 'Tangentbord', 'Svenskt tangentbord', 295, 'st', 1, 0);

INSERT INTO "CaseItems" VALUES (1, 2, 'A-100', 'Bärbar dator', 'Bärbar dator 14 tum', 1, 9995, 1, '2026-11-05 10:00:00');
INSERT INTO "CaseContacts" VALUES (1, 2, 'David Beslut', 3, 'DUO');

INSERT INTO "Debits" VALUES ('77777777-0000-0000-0000-000000000001', 'Leasing dator', 350, 1);

INSERT INTO "Inventories" ("InventoryId", "InventoryName", "InventoryType", "InventoryDescription", "InventorySerialNumber", "InventoryManufacturer", "InventoryModel", "InventoryGroup", "InventorySubgroup", "InventoryLocation", "InventorySupplier", "InventoryUserName", "InventoryCustomerId", "InventoryDebitId", "InventoryDebitActive", "InventoryDebitExist", "InventoryPurchaseAmount", "InventoryPurchaseDate", "InventoryWarrantyTo") VALUES
('44444444-0000-0000-0000-000000000001', 'PC-001', 101, 'Elevdator', 'SN1001', 'Lenovo', 'ThinkPad T14', 'Datorer', 'Bärbara', 'Rum 12', 'Atea', 'ulf', '11111111-0000-0000-0000-000000000003', '77777777-0000-0000-0000-000000000001', 1, 1, 9995, '2025-08-01 00:00:00', '2028-08-01 00:00:00'),
('44444444-0000-0000-0000-000000000002', 'PC-002', 101, 'Handläggardator', 'SN1002', 'Dell', 'Latitude 5440', 'Datorer', 'Bärbara', 'IT-rummet', 'Dustin', 'hanna', '11111111-0000-0000-0000-000000000002', NULL, 0, 0, 11995, '2025-09-01 00:00:00', '2028-09-01 00:00:00'),
('44444444-0000-0000-0000-000000000003', 'PRN-001', 2001, 'Skrivare plan 2', 'SN2001', 'HP', 'LaserJet M404', 'Skrivare', NULL, 'Plan 2', 'Atea', NULL, '11111111-0000-0000-0000-000000000003', NULL, 0, 0, 3995, '2024-01-15 00:00:00', '2027-01-15 00:00:00'),
('44444444-0000-0000-0000-000000000004', 'SW-001', 6001, 'Switch hus B', 'SN3001', 'Cisco', 'Catalyst 1000', 'Nätverk', NULL, 'Hus B', 'Atea', NULL, '11111111-0000-0000-0000-000000000001', NULL, 0, 0, 4995, '2023-05-01 00:00:00', NULL),
('44444444-0000-0000-0000-000000000005', 'TEL-001', 7101, 'Mobiltelefon', 'SN4001', 'Apple', 'iPhone 15', 'Telefoner', NULL, NULL, 'Telia', 'ulf', '11111111-0000-0000-0000-000000000003', NULL, 0, 0, 8995, '2025-02-01 00:00:00', '2027-02-01 00:00:00');

INSERT INTO "CaseDevices" VALUES (1, 1, '44444444-0000-0000-0000-000000000003', 'PRN-001', 'Servicedesk');

INSERT INTO "OS" VALUES (1, '44444444-0000-0000-0000-000000000001', 'Windows 11 Pro', '23H2');
INSERT INTO "SysInfos" VALUES
(1, '44444444-0000-0000-0000-000000000001', 'Processors', 'CPU0', 'Name', 'Intel Core i5-1235U'),
(2, '44444444-0000-0000-0000-000000000001', 'Memory', 'RAM', 'Total', '16 GB');
INSERT INTO "Softwares" VALUES
(1, '44444444-0000-0000-0000-000000000001', 'Microsoft Office', '16.0', 'Microsoft'),
(2, '44444444-0000-0000-0000-000000000001', 'Firefox', '120.0', 'Mozilla');

INSERT INTO "Itservices" VALUES
('88888888-0000-0000-0000-000000000001', 'E-post', 'E-post och kalender'),
('88888888-0000-0000-0000-000000000002', 'Utskrift', 'Skrivare och utskrift');
INSERT INTO "Services" VALUES
('99999999-0000-0000-0000-000000000001', '44444444-0000-0000-0000-000000000001', 'Backup'),
('99999999-0000-0000-0000-000000000002', '44444444-0000-0000-0000-000000000001', 'Antivirus');

INSERT INTO "Documents" VALUES ('33333333-0000-0000-0000-000000000001', 'manual.txt', 'manual.txt');
INSERT INTO "DocLinks" VALUES (1, '33333333-0000-0000-0000-000000000001', '55555555-0000-0000-0000-000000000001');

INSERT INTO "Infos" ("InfoId", "InfoUniqueId", "InfoType", "InfoTitle", "InfoText", "InfoSolution", "InfoTime", "InfoExpires", "InfoLangId", "InfoCategory1", "InfoCategory2", "InfoCategory3", "InfoVisibility", "InfoRatingValue", "InfoRatingCount") VALUES
(1, 'AAAAAAAA-0000-0000-0000-000000000001', 0, 'Driftstopp i helgen', 'Servrarna uppdateras på lördag.', NULL, '2026-11-20 08:00:00', '2030-12-31 00:00:00', 'sv', NULL, NULL, NULL, 2, 4.5, 2),
(2, 'AAAAAAAA-0000-0000-0000-000000000002', 0, 'Nytt intranät', 'Intranätet har fått ny adress.', NULL, '2026-10-01 08:00:00', NULL, 'sv', NULL, NULL, NULL, 3, NULL, NULL),
(3, 'AAAAAAAA-0000-0000-0000-000000000003', 0, 'Serverbyte', 'Byte av filserver vecka 50.', NULL, '2026-09-01 08:00:00', NULL, 'sv', NULL, NULL, NULL, 1, NULL, NULL),
(4, 'AAAAAAAA-0000-0000-0000-000000000004', 0, 'Gammal information', 'Gäller inte längre.', NULL, '2024-01-01 08:00:00', '2025-01-01 00:00:00', 'sv', NULL, NULL, NULL, 2, NULL, NULL),
(5, 'AAAAAAAA-0000-0000-0000-000000000005', 0, 'Dold information', 'Visas inte.', NULL, '2026-01-01 08:00:00', NULL, 'sv', NULL, NULL, NULL, 0, NULL, NULL),
(6, 'AAAAAAAA-0000-0000-0000-000000000006', 1, 'Hur byter jag lösenord?', 'Jag har glömt mitt lösenord.', 'Tryck Ctrl+Alt+Del och välj Byt lösenord.', '2026-03-01 08:00:00', NULL, 'sv', 2, NULL, NULL, 2, 4, 10),
(7, 'AAAAAAAA-0000-0000-0000-000000000007', 1, 'Byta toner', 'Skrivaren säger att tonern är slut.', 'Öppna luckan och byt kassett.', '2026-05-01 08:00:00', NULL, 'sv', 1, 1, 1, 2, 3.5, 4),
(8, 'AAAAAAAA-0000-0000-0000-000000000008', 1, 'Anslut till VPN', 'Hur når jag jobbet hemifrån?', 'Starta VPN-klienten och logga in.', '2026-04-01 08:00:00', NULL, 'sv', 2, NULL, NULL, 3, NULL, NULL),
(9, 'AAAAAAAA-0000-0000-0000-000000000009', 2, 'Felkod 49 på skrivaren', 'När skrivaren visar felkod 49 hänger sig firmware.', 'Stäng av skrivaren i 30 sekunder.', '2026-03-01 08:00:00', NULL, 'sv', 1, 1, NULL, 2, NULL, NULL),
(10, 'AAAAAAAA-0000-0000-0000-000000000010', 2, 'Återställa switch', 'Fabriksåterställning av switchar.', 'Håll in Mode-knappen i 15 sekunder.', '2026-02-01 08:00:00', NULL, 'sv', NULL, NULL, NULL, 1, NULL, NULL),
(11, 'AAAAAAAA-0000-0000-0000-000000000011', 0, 'Kommande flytt', 'Publiceras senare.', NULL, '2099-01-01 08:00:00', NULL, 'sv', NULL, NULL, NULL, 2, NULL, NULL);

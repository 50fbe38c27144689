-- Stand-in for Microsoft SQL Server (not the real product): schema of the sample InsERT company databases
-- (only the tables and columns the program reads), included by FirmaGT.sql and FirmaNavireo.sql.
CREATE TABLE sl_Magazyn (mag_Id int NOT NULL PRIMARY KEY, mag_Symbol varchar(3) NOT NULL, mag_Nazwa varchar(50) NOT NULL, mag_Glowny bit NOT NULL)
CREATE TABLE kh__Kontrahent (kh_Id int NOT NULL PRIMARY KEY, kh_Symbol varchar(20) NOT NULL)
CREATE TABLE adr__Ewid (adr_Id int NOT NULL PRIMARY KEY, adr_IdObiektu int NOT NULL, adr_TypAdresu int NOT NULL, adr_Nazwa varchar(50),
    adr_NazwaPelna varchar(255), adr_NIP varchar(20), adr_Miejscowosc varchar(40), adr_Ulica varchar(60), adr_Kod varchar(8))
CREATE TABLE sl_StawkaVAT (vat_Id int NOT NULL PRIMARY KEY, vat_Nazwa varchar(10) NOT NULL, vat_Stawka decimal(5,2) NOT NULL)
CREATE TABLE tw__Towar (tw_Id int NOT NULL PRIMARY KEY, tw_Symbol varchar(20) NOT NULL, tw_Nazwa varchar(50) NOT NULL, tw_JednMiary varchar(10), tw_IdVatSp int)
CREATE TABLE tw_Cena (tc_Id int NOT NULL PRIMARY KEY, tc_IdTowar int NOT NULL, tc_CenaNetto1 money, tc_CenaBrutto1 money)
CREATE TABLE sl_Waluta (wl_Symbol varchar(3) NOT NULL PRIMARY KEY, wl_Nazwa varchar(30))
CREATE TABLE sl_WalutaKurs (wk_Id int IDENTITY(1,1) NOT NULL PRIMARY KEY, wk_Symbol varchar(3) NOT NULL, wk_Data datetime NOT NULL, wk_Kurs decimal(10,4) NOT NULL)
CREATE TABLE pd_Uzytkownik (uz_Id int NOT NULL PRIMARY KEY, uz_Identyfikator varchar(20) NOT NULL, uz_Nazwisko varchar(50), uz_Imie varchar(30), uz_Haslo varchar(50))
CREATE TABLE dok__Dokument (dok_Id int IDENTITY(1,1) NOT NULL PRIMARY KEY, dok_Typ int NOT NULL, dok_MagId int, dok_Nr int, dok_NrPelny varchar(30),
    dok_NrPelnyOryg varchar(30), dok_DataWyst datetime, dok_TerminRealizacji datetime, dok_PlatnikId int, dok_OdbiorcaId int,
    dok_WartNetto money, dok_WartVat money, dok_WartBrutto money, dok_Waluta varchar(3), dok_WalutaKurs decimal(10,4), dok_Status int, dok_Uwagi varchar(500))
CREATE TABLE dok_Pozycja (ob_Id int IDENTITY(1,1) NOT NULL PRIMARY KEY, ob_DokHanId int NOT NULL, ob_Lp int, ob_TowId int NULL, ob_UslJednNazwa varchar(50),
    ob_Opis varchar(255), ob_Ilosc decimal(16,4), ob_Jm varchar(10), ob_CenaNetto money, ob_CenaBrutto money, ob_Rabat decimal(5,2),
    ob_VatId int, ob_VatProc decimal(5,2), ob_WartNetto money, ob_WartVat money, ob_WartBrutto money)
GO

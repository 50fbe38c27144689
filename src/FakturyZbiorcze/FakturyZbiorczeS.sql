-- Procedury listy zamówień (UC_Zamowienia, DS_Zamowienia). Skrypt można uruchamiać wielokrotnie.

IF OBJECT_ID('zzs_faz_Zamowienie') IS NOT NULL DROP PROCEDURE zzs_faz_Zamowienie
GO
-- Otwarte zamówienia od klientów (ZK, dok_Typ 16, status 6 - jeszcze nie wysłane) wystawione od @dataOd do @dataDo,
-- z magazynu @magId i z płatnikiem @khId (0 = wszystkie). zam_realizuj to pole zaznaczenia w gridzie.
CREATE PROCEDURE zzs_faz_Zamowienie @magId int, @dataOd datetime, @dataDo datetime, @khId int
AS
BEGIN
	SET NOCOUNT ON;
	SELECT CAST(0 AS bit) AS zam_realizuj, dok_Id, dok_DataWyst, dok_NrPelny, dok_NrPelnyOryg, adr_Nazwa, dok_WartBrutto,
		dok_TerminRealizacji, dok_MagId, mag_Symbol, dok_Waluta, dok_PlatnikId
	FROM dok__Dokument
		LEFT JOIN adr__Ewid ON adr_IdObiektu = dok_PlatnikId AND adr_TypAdresu = 1
		LEFT JOIN sl_Magazyn ON mag_Id = dok_MagId
	WHERE dok_Typ = 16 AND dok_Status = 6 AND dok_DataWyst >= @dataOd AND dok_DataWyst <= @dataDo
		AND (@magId = 0 OR dok_MagId = @magId) AND (@khId = 0 OR dok_PlatnikId = @khId)
	ORDER BY dok_DataWyst, dok_Id
END
GO

IF OBJECT_ID('zzs_faz_slMagazyn') IS NOT NULL DROP PROCEDURE zzs_faz_slMagazyn
GO
-- Magazyny do wyboru: pierwszy wiersz "(wszystkie)" z mag_Id 0, dalej magazyny wg mag_Id
-- (lista zamówień przekazuje pozycję wybranego wiersza jako id magazynu).
CREATE PROCEDURE zzs_faz_slMagazyn
AS
BEGIN
	SET NOCOUNT ON;
	SELECT CAST(0 AS int) AS mag_Id, CAST('' AS varchar(3)) AS mag_Symbol, CAST('(wszystkie)' AS varchar(50)) AS mag_Nazwa
	UNION ALL
	SELECT mag_Id, mag_Symbol, mag_Nazwa FROM sl_Magazyn
	ORDER BY mag_Id
END
GO

IF OBJECT_ID('zzs_faz_DataNajstarszegoZamowienia') IS NOT NULL DROP PROCEDURE zzs_faz_DataNajstarszegoZamowienia
GO
-- Data wystawienia najstarszego otwartego zamówienia od klienta.
CREATE PROCEDURE zzs_faz_DataNajstarszegoZamowienia
AS
BEGIN
	SET NOCOUNT ON;
	SELECT CAST(MIN(dok_DataWyst) AS datetime) AS dok_DataWyst FROM dok__Dokument WHERE dok_Typ = 16 AND dok_Status = 6
END
GO

IF OBJECT_ID('zzs_faz_IdMagazynuGlownego') IS NOT NULL DROP PROCEDURE zzs_faz_IdMagazynuGlownego
GO
-- Id magazynu głównego.
CREATE PROCEDURE zzs_faz_IdMagazynuGlownego
AS
BEGIN
	SET NOCOUNT ON;
	SELECT TOP 1 mag_Id FROM sl_Magazyn WHERE mag_Glowny = 1 ORDER BY mag_Id
END
GO

IF OBJECT_ID('zzs_faz_NajnowszyKursWaluty') IS NOT NULL DROP PROCEDURE zzs_faz_NajnowszyKursWaluty
GO
-- Najnowszy kurs waluty @waluta.
CREATE PROCEDURE zzs_faz_NajnowszyKursWaluty @waluta varchar(3)
AS
BEGIN
	SET NOCOUNT ON;
	SELECT TOP 1 wk_Kurs FROM sl_WalutaKurs WHERE wk_Symbol = @waluta ORDER BY wk_Data DESC, wk_Id DESC
END
GO

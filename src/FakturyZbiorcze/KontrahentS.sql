-- Procedura wyboru kontrahenta (DS_Kontrahent). Skrypt można uruchamiać wielokrotnie.

IF OBJECT_ID('sp_knt_KontrahentPobierz') IS NOT NULL DROP PROCEDURE sp_knt_KontrahentPobierz
GO
-- Kontrahenci z adresem głównym. @kh_Id 0 = wszyscy; filtry tekstowe: '' = wszystkie, inaczej fragment wartości;
-- @maxWierszy 0 = bez limitu. @grupaId jest przyjmowany dla zgodności wywołań (baza nie ma grup kontrahentów).
CREATE PROCEDURE sp_knt_KontrahentPobierz @kh_Id int, @kh_Symbol varchar(20), @adr_Nazwa varchar(50), @adr_NIP varchar(20),
	@grupaId int, @maxWierszy int
AS
BEGIN
	SET NOCOUNT ON;
	SELECT TOP (COALESCE(NULLIF(@maxWierszy, 0), 2147483647)) kh_Id, kh_Symbol, adr_Nazwa, adr_NIP, adr_Miejscowosc
	FROM kh__Kontrahent
		INNER JOIN adr__Ewid ON adr_IdObiektu = kh_Id AND adr_TypAdresu = 1
	WHERE (@kh_Id = 0 OR kh_Id = @kh_Id) AND kh_Symbol LIKE '%' + @kh_Symbol + '%'
		AND ISNULL(adr_Nazwa, '') LIKE '%' + @adr_Nazwa + '%' AND ISNULL(adr_NIP, '') LIKE '%' + @adr_NIP + '%'
	ORDER BY kh_Symbol
END
GO

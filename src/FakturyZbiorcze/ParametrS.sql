-- Parametry programów (Cl_Parametr): wiersze rozróżniane po par_ProgramId. Skrypt można uruchamiać wielokrotnie.

IF OBJECT_ID('zzs_Parametr') IS NULL CREATE TABLE zzs_Parametr (par_Id int IDENTITY(1,1) PRIMARY KEY, par_ProgramId int,
	par_Nazwa varchar(50), par_Opis varchar(255), par_Wartosc varchar(255))
GO
IF NOT EXISTS (SELECT 1 FROM zzs_Parametr WHERE par_ProgramId = 21 AND par_Nazwa = 'PojFakt')
	INSERT INTO zzs_Parametr (par_ProgramId, par_Nazwa, par_Opis, par_Wartosc) VALUES (21, 'PojFakt', 'Pojedyncza faktura', 'True')
GO

IF OBJECT_ID('zzs_ParametrPobierz') IS NOT NULL DROP PROCEDURE zzs_ParametrPobierz
GO
-- Wszystkie parametry programu @programId.
CREATE PROCEDURE zzs_ParametrPobierz @programId int
AS
BEGIN
	SET NOCOUNT ON;
	SELECT par_Id, par_Nazwa, par_Opis, par_Wartosc FROM zzs_Parametr WHERE par_ProgramId = @programId ORDER BY par_Id
END
GO

IF OBJECT_ID('zzs_ParametrZapisz') IS NOT NULL DROP PROCEDURE zzs_ParametrZapisz
GO
-- Zapisuje wartość parametru @nazwa programu @programId.
CREATE PROCEDURE zzs_ParametrZapisz @programId int, @nazwa varchar(50), @wartosc varchar(255)
AS
BEGIN
	SET NOCOUNT ON;
	UPDATE zzs_Parametr SET par_Wartosc = @wartosc WHERE par_ProgramId = @programId AND par_Nazwa = @nazwa
END
GO

-- Warianty układu siatek modułów (kolumny, kolejność, szerokość), osobno dla każdego modułu i użytkownika.
-- war_Uklad: układ z GridView.SaveLayoutToStream zapisany w Base64.
IF OBJECT_ID('zzs_Wariant') IS NULL CREATE TABLE zzs_Wariant (
    war_Id int IDENTITY(1,1) PRIMARY KEY,
    war_ModulId int,
    war_UzytkownikId int,
    war_Nazwa varchar(50),
    war_Domyslny bit,
    war_Uklad varchar(max)
)
GO

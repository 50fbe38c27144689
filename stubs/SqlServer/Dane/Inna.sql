-- Stand-in for Microsoft SQL Server (not the real product): a plain database with no InsERT property.
CREATE TABLE Notatka (not_Id int IDENTITY(1,1) PRIMARY KEY, not_Tresc varchar(200), not_Data datetime)
CREATE TABLE Osoba (os_Id int NOT NULL PRIMARY KEY, os_Nazwisko varchar(50))
INSERT INTO Notatka (not_Tresc, not_Data) VALUES ('Pierwsza notatka', '2026-11-02'), ('Druga notatka', '2026-12-01 10:30:00')
INSERT INTO Osoba VALUES (1, 'Zielińska'), (2, 'Malinowski')
GO

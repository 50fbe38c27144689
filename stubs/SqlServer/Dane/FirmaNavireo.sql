-- Stand-in for Microsoft SQL Server (not the real product): sample Navireo company database FirmaNavireo.
:r _Schemat.sql
EXEC sp_addextendedproperty @name = N'inspdmQuattro', @value = N'1.0'
INSERT INTO sl_Magazyn VALUES (1, 'MAG', N'Magazyn główny', 1), (2, 'SKL', 'Sklep', 0)
INSERT INTO kh__Kontrahent VALUES (1, 'ALFA'), (2, 'BETA')
INSERT INTO adr__Ewid VALUES
 (1, 1, 1, 'Alfa Sp. j.', N'Alfa Spółka jawna', '1130001111', N'Kraków', 'ul. Rynek 2', '30-001'),
 (2, 2, 1, 'Beta Handel', 'Beta Handel s.c.', '8990002222', N'Wrocław', 'ul. Odrzańska 4', '50-001')
INSERT INTO sl_StawkaVAT VALUES (1, '23', 23.00), (2, '8', 8.00), (3, '0', 0.00)
INSERT INTO tw__Towar VALUES (1, 'PAPIER', 'Papier A4', 'ryza', 1), (2, 'TONER', 'Toner czarny', 'szt.', 1), (3, 'KALENDARZ', 'Kalendarz 2027', 'szt.', 2)
INSERT INTO tw_Cena VALUES (1, 1, 15.00, 18.45), (2, 2, 200.00, 246.00), (3, 3, 30.00, 32.40)
INSERT INTO sl_Waluta VALUES ('PLN', N'złoty polski'), ('EUR', 'euro')
INSERT INTO sl_WalutaKurs (wk_Symbol, wk_Data, wk_Kurs) VALUES ('EUR', '2026-11-02', 4.2410), ('EUR', '2026-12-01', 4.2280)
INSERT INTO pd_Uzytkownik VALUES (1, 'Szef', 'Nowak', 'Adam', ''), (2, 'Kasia', N'Wiśniewska', 'Katarzyna', 'xEWazF2a')
INSERT INTO dok__Dokument (dok_Id, dok_Typ, dok_MagId, dok_Nr, dok_NrPelny, dok_NrPelnyOryg, dok_DataWyst, dok_TerminRealizacji, dok_PlatnikId, dok_OdbiorcaId,
 dok_WartNetto, dok_WartVat, dok_WartBrutto, dok_Waluta, dok_WalutaKurs, dok_Status, dok_Uwagi) VALUES
 (1, 16, 1, 1, 'ZK 1/2026', '', '2026-11-05', '2026-11-19', 1, 1, 150.00, 34.50, 184.50, 'PLN', 1.0000, 6, ''),
 (2, 16, 2, 2, 'ZK 2/2026', 'B/7', '2026-12-03', '2026-12-17', 2, 2, 230.00, 52.40, 282.40, 'PLN', 1.0000, 6, ''),
 (3, 16, 1, 3, 'ZK 3/2026', '', '2026-12-09', '2026-12-23', 2, 2, 50.00, 11.50, 61.50, 'EUR', 4.2280, 6, '')
INSERT INTO dok_Pozycja (ob_DokHanId, ob_Lp, ob_TowId, ob_UslJednNazwa, ob_Opis, ob_Ilosc, ob_Jm, ob_CenaNetto, ob_CenaBrutto, ob_Rabat,
 ob_VatId, ob_VatProc, ob_WartNetto, ob_WartVat, ob_WartBrutto) VALUES
 (1, 1, 1, NULL, '', 10, 'ryza', 15.00, 18.45, 0, 1, 23, 150.00, 34.50, 184.50),
 (2, 1, 2, NULL, '', 1, 'szt.', 200.00, 246.00, 0, 1, 23, 200.00, 46.00, 246.00),
 (2, 2, 3, NULL, '', 1, 'szt.', 30.00, 32.40, 0, 2, 8, 30.00, 2.40, 32.40),
 (3, 1, NULL, N'Dostawa', N'usługa jednorazowa', 1, 'usł.', 50.00, 61.50, 0, 1, 23, 50.00, 11.50, 61.50)
GO

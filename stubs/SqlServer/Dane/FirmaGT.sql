-- Stand-in for Microsoft SQL Server (not the real product): sample Subiekt GT company database FirmaGT.
:r _Schemat.sql
EXEC sp_addextendedproperty @name = N'inspdm', @value = N'1.0'
INSERT INTO sl_Magazyn VALUES (1, 'MAG', N'Magazyn główny', 1), (2, 'SKL', 'Sklep', 0), (3, 'HUR', 'Hurtownia', 0)
INSERT INTO kh__Kontrahent VALUES (1, 'ABC'), (2, 'KOWALSKI'), (3, 'NOWEX'), (4, 'EUROTRADE')
INSERT INTO adr__Ewid VALUES
 (1, 1, 1, 'ABC Sp. z o.o.', N'ABC Spółka z ograniczoną odpowiedzialnością', '5260001234', 'Warszawa', 'ul. Prosta 1', '00-001'),
 (2, 2, 1, 'Jan Kowalski', N'Jan Kowalski Usługi Remontowe', '7770002345', N'Poznań', N'ul. Długa 5', '60-101'),
 (3, 3, 1, 'Nowex', 'Nowex S.A.', '6340003456', 'Katowice', 'ul. Mariacka 10', '40-001'),
 (4, 4, 1, 'EuroTrade GmbH', 'EuroTrade GmbH', 'DE123456789', 'Berlin', 'Unter den Linden 7', '10117'),
 (5, 1, 2, 'ABC Magazyn', 'ABC Sp. z o.o. - magazyn', '5260001234', N'Łódź', 'ul. Fabryczna 3', '90-001')
INSERT INTO sl_StawkaVAT VALUES (1, '23', 23.00), (2, '8', 8.00), (3, '0', 0.00)
INSERT INTO tw__Towar VALUES (1, 'KLAW', 'Klawiatura', 'szt.', 1), (2, 'MYSZ', 'Mysz optyczna', 'szt.', 1), (3, 'MON24', 'Monitor 24"', 'szt.', 1),
 (4, 'KSIAZKA', N'Książka o programowaniu', 'szt.', 2), (5, 'KABEL', 'Kabel HDMI 2 m', 'szt.', 1)
INSERT INTO tw_Cena VALUES (1, 1, 100.00, 123.00), (2, 2, 50.00, 61.50), (3, 3, 700.00, 861.00), (4, 4, 80.00, 86.40), (5, 5, 20.00, 24.60)
INSERT INTO sl_Waluta VALUES ('PLN', N'złoty polski'), ('EUR', 'euro')
INSERT INTO sl_WalutaKurs (wk_Symbol, wk_Data, wk_Kurs) VALUES ('EUR', '2026-10-01', 4.2650), ('EUR', '2026-11-02', 4.2410), ('EUR', '2026-12-01', 4.2280)
-- uz_Haslo = Szyfruj(plain): '' for Szef, 'kasia1' for Kasia
INSERT INTO pd_Uzytkownik VALUES (1, 'Szef', 'Nowak', 'Adam', ''), (2, 'Kasia', N'Wiśniewska', 'Katarzyna', 'xEWazF2a')
-- dok_Typ 16 = ZK (order), 2 = FS (invoice); dok_Status 6 = open order / saved invoice, 7 = sent
INSERT INTO dok__Dokument (dok_Id, dok_Typ, dok_MagId, dok_Nr, dok_NrPelny, dok_NrPelnyOryg, dok_DataWyst, dok_TerminRealizacji, dok_PlatnikId, dok_OdbiorcaId,
 dok_WartNetto, dok_WartVat, dok_WartBrutto, dok_Waluta, dok_WalutaKurs, dok_Status, dok_Uwagi) VALUES
 (1, 16, 1, 1, 'ZK 1/2026', 'ZAM/101/2026', '2026-10-15', '2026-10-30', 1, 1, 335.00, 77.05, 412.05, 'PLN', 1.0000, 6, ''),
 (2, 16, 2, 2, 'ZK 2/2026', '', '2026-11-03', '2026-11-17', 2, 2, 80.00, 6.40, 86.40, 'PLN', 1.0000, 6, ''),
 (3, 16, 1, 3, 'ZK 3/2026', 'PO-5521', '2026-11-20', '2026-12-04', 4, 4, 340.00, 78.20, 418.20, 'EUR', 4.2410, 6, ''),
 (4, 16, 3, 4, 'ZK 4/2026', '', '2026-11-28', '2026-12-12', 3, 3, 100.00, 23.00, 123.00, 'PLN', 1.0000, 7, N'wysłane'),
 (5, 16, 1, 5, 'ZK 5/2026', 'ZAM/117/2026', '2026-12-02', '2026-12-16', 1, 1, 855.00, 196.65, 1051.65, 'PLN', 1.0000, 6, N'z montażem'),
 (6, 16, 3, 6, 'ZK 6/2026', '', '2026-12-10', '2026-12-24', 3, 3, 892.00, 146.36, 1038.36, 'PLN', 1.0000, 6, ''),
 (7, 16, 1, 7, 'ZK 7/2026', 'PO-5600', '2026-12-11', '2026-12-28', 4, 4, 120.00, 27.60, 147.60, 'EUR', 4.2280, 6, ''),
 (8, 2, 1, 1, 'FS 1/2026', '', '2026-10-20', '2026-10-20', 2, 2, 20.00, 4.60, 24.60, 'PLN', 1.0000, 6, '')
INSERT INTO dok_Pozycja (ob_DokHanId, ob_Lp, ob_TowId, ob_UslJednNazwa, ob_Opis, ob_Ilosc, ob_Jm, ob_CenaNetto, ob_CenaBrutto, ob_Rabat,
 ob_VatId, ob_VatProc, ob_WartNetto, ob_WartVat, ob_WartBrutto) VALUES
 (1, 1, 1, NULL, '', 2, 'szt.', 100.00, 123.00, 0, 1, 23, 200.00, 46.00, 246.00),
 (1, 2, 2, NULL, '', 3, 'szt.', 50.00, 61.50, 10, 1, 23, 135.00, 31.05, 166.05),
 (2, 1, 4, NULL, '', 1, 'szt.', 80.00, 86.40, 0, 2, 8, 80.00, 6.40, 86.40),
 (3, 1, 3, NULL, '', 2, 'szt.', 160.00, 196.80, 0, 1, 23, 320.00, 73.60, 393.60),
 (3, 2, 5, NULL, '', 4, 'szt.', 5.00, 6.15, 0, 1, 23, 20.00, 4.60, 24.60),
 (4, 1, 1, NULL, '', 1, 'szt.', 100.00, 123.00, 0, 1, 23, 100.00, 23.00, 123.00),
 (5, 1, 3, NULL, '', 1, 'szt.', 700.00, 861.00, 5, 1, 23, 665.00, 152.95, 817.95),
 (5, 2, NULL, N'Montaż i konfiguracja', N'usługa jednorazowa', 1, 'usł.', 150.00, 184.50, 0, 1, 23, 150.00, 34.50, 184.50),
 (5, 3, 5, NULL, '', 2, 'szt.', 20.00, 24.60, 0, 1, 23, 40.00, 9.20, 49.20),
 (6, 1, 2, NULL, '', 10, 'szt.', 50.00, 61.50, 0, 1, 23, 500.00, 115.00, 615.00),
 (6, 2, 4, NULL, '', 5, 'szt.', 80.00, 86.40, 2, 2, 8, 392.00, 31.36, 423.36),
 (7, 1, 1, NULL, '', 5, 'szt.', 24.00, 29.52, 0, 1, 23, 120.00, 27.60, 147.60),
 (8, 1, 5, NULL, '', 1, 'szt.', 20.00, 24.60, 0, 1, 23, 20.00, 4.60, 24.60)
GO

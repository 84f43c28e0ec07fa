-- The POS's own tables that CalveTec reads and its procedures write, with sample data, for the
-- SQL Server stand-in's fresh database. They belong to the POS, not to CalveTec. Idents and
-- payment codes match stubs/Api/data.json; receipts R1 to R3 are unsent, R3 has no items.

CREATE TABLE Artikli (ident nvarchar(50), naziv nvarchar(200), dobavljac nvarchar(200), mpc decimal(18,4), nc decimal(18,4),
    vms nvarchar(20), ak nvarchar(20), acTarSt nvarchar(10), zaliha decimal(18,4), AtlasID int);
CREATE TABLE Kupci (AtlasID int, sifra nvarchar(50), Naziv nvarchar(200), adresa nvarchar(200), posta nvarchar(20),
    grad nvarchar(100), jib nvarchar(20), pdv nvarchar(20), telefon nvarchar(50), email nvarchar(100));
CREATE TABLE Barkodovi (ident nvarchar(50), barkod nvarchar(50));
CREATE TABLE rNacPlac (acPay nvarchar(20), naziv nvarchar(100), AtlasID int);
CREATE TABLE rGlava (kljuc nvarchar(20), blagajna nvarchar(20), rb int, datum datetime, mpv decimal(18,4), kupac nvarchar(200), Api int);
CREATE TABLE rPozicije (kljuc nvarchar(20), ident nvarchar(50), naziv nvarchar(200), mpc decimal(18,4), realMPC decimal(18,4),
    kolicina decimal(18,4), mpv decimal(18,4), acTarSt nvarchar(10));
CREATE TABLE rGlavaBlg (kljuc nvarchar(20), nacinplacanja nvarchar(20), iznos decimal(18,4));
GO

INSERT INTO Artikli VALUES ('1001', 'Kafa', 'Kafana d.o.o.', 2.5, 1.2, 'KOM', 'D', 'E', 100, 501),
    ('1002', 'Sok', 'Voćar d.o.o.', 2.5, 1.5, 'KOM', 'D', 'E', 50, 502),
    ('1003', 'Voda 0,5', 'Izvor d.o.o.', 1.2, 0.6, 'KOM', 'D', 'E', 200, 503);
INSERT INTO Kupci VALUES (701, 'K1', 'Firma d.o.o.', 'Stara 1', '71000', 'Sarajevo', '4200000000001', '200000000001', '', '');
INSERT INTO Barkodovi VALUES ('1003', '3870001000011');
INSERT INTO rNacPlac VALUES ('G', 'Gotovina', 1), ('K', 'Kartica', 2);
INSERT INTO rGlava VALUES ('R1', '3200', 1, '2026-12-01 09:15:00', 7.5, 'Firma d.o.o.', 0),
    ('R2', '3200', 2, '2026-12-01 10:30:00', 1.2, NULL, 0),
    ('R3', '3200', 3, '2026-12-01 11:00:00', 0, NULL, 0),
    ('R4', '3200', 4, '2026-11-30 18:00:00', 2.5, NULL, 1);
INSERT INTO rPozicije VALUES ('R1', '1001', 'Kafa', 2.5, 2.5, 2, 5, 'E'), ('R1', '1002', 'Sok', 2.5, 2.5, 1, 2.5, 'E'),
    ('R2', '1003', 'Voda 0,5', 1.2, 1.2, 1, 1.2, 'E'), ('R4', '1001', 'Kafa', 2.5, 2.5, 1, 2.5, 'E');
INSERT INTO rGlavaBlg VALUES ('R1', 'G', 7.5), ('R2', 'K', 1.2), ('R4', 'G', 2.5);
GO

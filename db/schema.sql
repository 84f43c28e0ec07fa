-- What CalveTec needs on the POS database (SQL Server): the import tables that it fills by bulk
-- copy, and the procedures that merge them into the POS tables. KupciImport, BarkodoviImport and
-- PayImport are copied by column position, ArtikliImport by column name: keep their columns as
-- they are.

CREATE TABLE ArtikliImport (ident nvarchar(50), naziv nvarchar(200), dobavljac nvarchar(200), mpc decimal(18,4),
    nc decimal(18,4), vms nvarchar(20), ak nvarchar(20), acTarSt nvarchar(10), zaliha decimal(18,4), AtlasID int);
CREATE TABLE KupciImport (AtlasID int, guid nvarchar(50), sifra nvarchar(50), naziv nvarchar(200), adresa nvarchar(200),
    posta nvarchar(20), grad nvarchar(100), jib nvarchar(20), pdv nvarchar(20), telefon nvarchar(50), email nvarchar(100));
CREATE TABLE BarkodoviImport (sifra nvarchar(50), barkod nvarchar(50));
CREATE TABLE PayImport (AtlasID int, guid nvarchar(50), sifra nvarchar(20));
GO

-- Updates the articles that Artikli has (by ident) and inserts the new ones.
CREATE PROCEDURE SyncArtikli AS
BEGIN
    UPDATE Artikli SET naziv = i.naziv, dobavljac = i.dobavljac, mpc = i.mpc, nc = i.nc, vms = i.vms, ak = i.ak,
        acTarSt = i.acTarSt, zaliha = i.zaliha, AtlasID = i.AtlasID
    FROM ArtikliImport i WHERE Artikli.ident = i.ident;
    INSERT INTO Artikli (ident, naziv, dobavljac, mpc, nc, vms, ak, acTarSt, zaliha, AtlasID)
    SELECT ident, naziv, dobavljac, mpc, nc, vms, ak, acTarSt, zaliha, AtlasID FROM ArtikliImport i
    WHERE NOT EXISTS (SELECT 1 FROM Artikli a WHERE a.ident = i.ident);
END
GO

-- Updates the customers that Kupci has (by AtlasID) and inserts the new ones.
CREATE PROCEDURE SyncKupci AS
BEGIN
    UPDATE Kupci SET sifra = i.sifra, Naziv = i.naziv, adresa = i.adresa, posta = i.posta, grad = i.grad, jib = i.jib,
        pdv = i.pdv, telefon = i.telefon, email = i.email
    FROM KupciImport i WHERE Kupci.AtlasID = i.AtlasID;
    INSERT INTO Kupci (AtlasID, sifra, Naziv, adresa, posta, grad, jib, pdv, telefon, email)
    SELECT AtlasID, sifra, naziv, adresa, posta, grad, jib, pdv, telefon, email FROM KupciImport i
    WHERE NOT EXISTS (SELECT 1 FROM Kupci k WHERE k.AtlasID = i.AtlasID);
END
GO

-- Gives each barcode that Barkodovi has its article, and inserts the new ones.
CREATE PROCEDURE SyncBarkodovi AS
BEGIN
    UPDATE Barkodovi SET ident = i.sifra FROM BarkodoviImport i WHERE Barkodovi.barkod = i.barkod;
    INSERT INTO Barkodovi (ident, barkod)
    SELECT sifra, barkod FROM BarkodoviImport i
    WHERE NOT EXISTS (SELECT 1 FROM Barkodovi b WHERE b.barkod = i.barkod);
END
GO

-- Gives the payment methods of rNacPlac their AtlasID (acPay = sifra), and inserts the codes it lacks.
CREATE PROCEDURE spPayImport AS
BEGIN
    UPDATE rNacPlac SET AtlasID = i.AtlasID FROM PayImport i WHERE rNacPlac.acPay = i.sifra;
    INSERT INTO rNacPlac (acPay, AtlasID)
    SELECT sifra, AtlasID FROM PayImport i
    WHERE NOT EXISTS (SELECT 1 FROM rNacPlac n WHERE n.acPay = i.sifra);
END
GO

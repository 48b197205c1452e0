-- MariaDB schema of the program's database. Safe to load again.

-- ElementoCatalogo (JALVIVEX): catalogue entries, grouped by CodiceCatalogo and IdPadre.
CREATE TABLE IF NOT EXISTS Catalogo (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    CodiceCatalogo INT NOT NULL DEFAULT 0,
    Descrizione VARCHAR(255) NOT NULL DEFAULT '',
    CodiceUtente VARCHAR(50) NOT NULL DEFAULT '',
    IdPadre INT NOT NULL DEFAULT 0
);

-- MariaDB schema of the program's database. Safe to load again.

-- ElementoCatalogo (JALVIVEX): catalogue entries, grouped by CodiceCatalogo and IdPadre.
CREATE TABLE IF NOT EXISTS Catalogo (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    CodiceCatalogo INT NOT NULL DEFAULT 0,
    Descrizione VARCHAR(255) NOT NULL DEFAULT '',
    CodiceUtente VARCHAR(50) NOT NULL DEFAULT '',
    IdPadre INT NOT NULL DEFAULT 0
);

-- CalcioWinner_DL: a league's seasons, the teams and the matches of each season's rounds.
-- Campionato.Lega and Incontro.Risultato hold the DBValue codes of the Lega and Risultato enums;
-- a match not yet played has Risultato NULL or '-1'.
CREATE TABLE IF NOT EXISTS Campionato (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    Lega VARCHAR(10) NOT NULL,
    Stagione VARCHAR(20) NOT NULL
);

CREATE TABLE IF NOT EXISTS Squadra (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    Nome VARCHAR(100) NOT NULL
);

CREATE TABLE IF NOT EXISTS Incontro (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    IdCampionato INT NOT NULL,
    NumeroGiornata INT NOT NULL,
    IdSquadraCasa INT NOT NULL,
    IdSquadraOspite INT NOT NULL,
    GolCasa INT NOT NULL DEFAULT 0,
    GolOspite INT NOT NULL DEFAULT 0,
    Risultato VARCHAR(2) NULL
);

-- Sample seasons for the program's database (not the tests'): two Serie A seasons, the second
-- with a round still to play, and one Serie B season. Safe to load again.
INSERT IGNORE INTO Squadra (ID, Nome) VALUES
    (1, 'Roma'), (2, 'Lazio'), (3, 'Milan'), (4, 'Inter'), (5, 'Bari'), (6, 'Lecce');

INSERT IGNORE INTO Campionato (ID, Lega, Stagione) VALUES
    (1, 'A', '2019/2020'), (2, 'A', '2020/2021'), (3, 'B', '2020/2021');

INSERT IGNORE INTO Incontro (ID, IdCampionato, NumeroGiornata, IdSquadraCasa, IdSquadraOspite, GolCasa, GolOspite, Risultato) VALUES
    (1, 1, 1, 1, 2, 2, 0, '1'), (2, 1, 1, 3, 4, 1, 1, 'X'),
    (3, 1, 2, 2, 3, 0, 1, '2'), (4, 1, 2, 4, 1, 2, 2, 'X'),
    (5, 1, 3, 1, 3, 3, 1, '1'), (6, 1, 3, 2, 4, 1, 0, '1'),
    (7, 2, 1, 2, 1, 1, 1, 'X'), (8, 2, 1, 4, 3, 0, 2, '2'),
    (9, 2, 2, 1, 4, 0, 0, NULL), (10, 2, 2, 3, 2, 0, 0, NULL),
    (11, 3, 1, 5, 6, 1, 0, '1'),
    (12, 3, 2, 6, 5, 0, 0, NULL);
